namespace RalraZo.Wars
{
    /// <summary>
    /// Represents the war type.
    /// </summary>
    public enum WarType
    {
        /// <summary>
        /// Regular type of war.
        /// </summary>
        Default,
        /// <summary>
        /// World war.
        /// </summary>
        Global,
        /// <summary>
        /// Civil war.
        /// </summary>
        Internal,
        /// <summary>
        /// Sea war.
        /// </summary>
        Sea
    }
}
