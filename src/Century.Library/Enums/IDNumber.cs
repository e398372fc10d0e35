namespace Century.Library.Enums;

/// <summary>
/// The AI's default investments, in the order of RalraZo.Investments.InvestmentType that they
/// are cast to.
/// </summary>
public enum IDNumber
{
    WORLD_CURRENCY_IMPROVEMENTS,
    POPULATION_POSITIVE_IMPROVEMENTS,
    POPULATION_NEGATIVE_IMPROVEMENTS,
    TECHNOLOGY_INVESTMENTS
}
