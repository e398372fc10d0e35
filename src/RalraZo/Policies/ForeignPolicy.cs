namespace RalraZo.Policies
{
    /// <summary>
    /// Represents the policy the country follows in foreign affairs.
    /// </summary>
    public enum ForeignPolicy
    {
        /// <summary>
        /// No policy; the default of every new country.
        /// </summary>
        None,
        /// <summary>
        /// Gets Interventionist value.
        /// </summary>
        Interventionist,
        /// <summary>
        /// Gets Isolationist value.
        /// </summary>
        Isolationist,
        Custom,
        Unaligned
    }
}
