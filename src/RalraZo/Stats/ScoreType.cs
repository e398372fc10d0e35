namespace RalraZo.Stats
{
    /// <summary>
    /// Represents the type of score.
    /// </summary>
    public enum ScoreType
    {
        /// <summary>
        /// Total score.
        /// </summary>
        Total,
        /// <summary>
        /// Population score (more is better).
        /// </summary>
        Population,
        /// <summary>
        /// Area score (more is better).
        /// </summary>
        Area,
        /// <summary>
        /// Money score (more is better).
        /// </summary>
        Money,
        /// <summary>
        /// Poverty score (less is better).
        /// </summary>
        Poverty,
        /// <summary>
        /// Infrastructure score (more is better).
        /// </summary>
        Infrastructure,
        /// <summary>
        /// Medical care score (more is better).
        /// </summary>
        Medicine,
        /// <summary>
        /// Infamy score (less is better).
        /// </summary>
        Infamy,
        /// <summary>
        /// Army score (more is better).
        /// </summary>
        Army,
        /// <summary>
        /// Navy score (more is better).
        /// </summary>
        Navy,
        /// <summary>
        /// Air force score (more is better).
        /// </summary>
        AirForce,
        /// <summary>
        /// Education score (more is better).
        /// </summary>
        Education,
        /// <summary>
        /// War level (less is better).
        /// </summary>
        WarLevel,
        MilitarySpending = Money,
        NationalTerritory = Area,
        MilitaryMen = Army,
        MilitaryBackwardness = Army,
        EconomicBackwardness = Money,
        PublicSentiment = Infamy
    }
}
