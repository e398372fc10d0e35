namespace RalraZo.Populations
{
    /// <summary>
    /// Represents the population in millions form.
    /// </summary>
    public struct BigPopulation
    {
        /// <summary>
        /// Amount of population.
        /// </summary>
        public ulong Amount;
        /// <summary>
        /// Unit of population.
        /// </summary>
        public BigPopUnit PopUnit;
    }
}
