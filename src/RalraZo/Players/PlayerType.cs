namespace RalraZo.Players
{
    /// <summary>
    /// Represents the country's player type.
    /// </summary>
    public enum PlayerType
    {
        /// <summary>
        /// Controlled by AI.
        /// </summary>
        Ai,
        /// <summary>
        /// Controlled by human.
        /// </summary>
        Human
    }
}
