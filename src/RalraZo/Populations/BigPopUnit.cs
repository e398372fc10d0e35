namespace RalraZo.Populations
{
    /// <summary>
    /// Represents the unit of very large numbers.
    /// </summary>
    public enum BigPopUnit
    {
        /// <summary>
        /// none is the default, so a zeroed BigPopulation reads as a plain count, not millions.
        /// </summary>
        none, million,
        One = none,
        persons = none,
        Mill = million
    }
}
