namespace RalraZo.Investments
{
    /// <summary>
    /// Represents the different types of investment a country can make.
    /// </summary>
    public enum InvestmentType
    {
        /// <summary>
        /// Investment into infrastructure.
        /// </summary>
        Infrastructure,
        /// <summary>
        /// Investment into healthcare.
        /// </summary>
        HealthCare,
        /// <summary>
        /// Investment into welfare.
        /// </summary>
        Welfare,
        /// <summary>
        /// Investment into education.
        /// </summary>
        Education
    }
}
