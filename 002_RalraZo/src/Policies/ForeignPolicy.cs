namespace RalraZo.Policies
{
    /// <summary>
    /// Represents the policy the country follows in foreign affairs.
    /// </summary>
    public enum ForeignPolicy
    {
        /// <summary>
        /// Gets Interventionist value.
        /// </summary>
        Interventionist,
        /// <summary>
        /// Gets Isolationist value.
        /// </summary>
        Isolationist
    }
}
