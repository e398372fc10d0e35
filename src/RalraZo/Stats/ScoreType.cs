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
        none = Total,
        /// <summary>
        /// Population score (more is better).
        /// </summary>
        Population,
        populationtotal = Population,
        /// <summary>
        /// Area score (more is better).
        /// </summary>
        Area,
        area = Area,
        /// <summary>
        /// Money score (more is better).
        /// </summary>
        Money,
        money = Money,
        /// <summary>
        /// Poverty score (less is better).
        /// </summary>
        Poverty,
        socialclass = Poverty,
        /// <summary>
        /// Infrastructure score (more is better).
        /// </summary>
        Infrastructure,
        infrastructurelevel = Infrastructure,
        /// <summary>
        /// Medical care score (more is better).
        /// </summary>
        Medicine,
        healthcarelevel = Medicine,
        /// <summary>
        /// Infamy score (less is better).
        /// </summary>
        Infamy,
        infamy = Infamy,
        /// <summary>
        /// Army score (more is better).
        /// </summary>
        Army,
        army = Army,
        /// <summary>
        /// Navy score (more is better).
        /// </summary>
        Navy,
        navy = Navy,
        /// <summary>
        /// Air force score (more is better).
        /// </summary>
        AirForce,
        airforce = AirForce,
        /// <summary>
        /// Education score (more is better).
        /// </summary>
        Education,
        education = Education,
        /// <summary>
        /// War level (less is better).
        /// </summary>
        WarLevel,
        warlevel = WarLevel,
        MilitarySpending = Money,
        NationalTerritory = Area,
        MilitaryMen = Army,
        MilitaryBackwardness = Army,
        EconomicBackwardness = Money,
        PublicSentiment = Infamy
    }
}
