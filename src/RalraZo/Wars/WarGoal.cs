namespace RalraZo.Wars
{
    /// <summary>
    /// Represents the war goal of a declaring country.
    /// </summary>
    public enum WarGoal
    {
        /// <summary>
        /// Default goal of war.
        /// </summary>
        Default,
        Auto = Default,
        /// <summary>
        /// Complete annexation of the opponent.
        /// </summary>
        TotalConquest,
        Conquest = TotalConquest,
        /// <summary>
        /// Economic domination over the opponent.
        /// </summary>
        Economic,
        None,
        Punitive,
        Blockade,
        Infamy
    }
}
