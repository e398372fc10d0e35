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
        Normal = Default,
        War = Default,
        /// <summary>
        /// World war.
        /// </summary>
        Global,
        World = Global,
        /// <summary>
        /// Civil war.
        /// </summary>
        Internal,
        /// <summary>
        /// Sea war.
        /// </summary>
        Sea,
        Naval = Sea,
        Future,
        Conquest,
        Intervention,
        DefensiveContinuation,
        Regional
    }
}
