/*
 * Tracks how much one country, identified by id, contributed to a battle, and builds these records
 * from countries. Every factory starts Contribution at zero; Battle adds to it later as that
 * country absorbs losses.
 */
using RalraZo.Generators;
using RalraZo.Countries;
using RalraZo.Logging;

namespace RalraZo.Battles;

public class BattleContribution
{
    public int CountryId { get; set; }
    /// <summary>
    /// Sum of halved loss shares that Battle adds for this country.
    /// </summary>
    public double Contribution { get; set; }

    public static List<BattleContribution> ConvertCountryListToBattleContributionList(List<ICountry> countries)
    {
        return countries.Select(country => new BattleContribution { CountryId = country.Id, Contribution = 0 }).ToList();
    }
    
    public static List<BattleContribution> ConvertCountryToBattleContributionList(ICountry country)
    {
        return new List<BattleContribution>
        {
            new BattleContribution { CountryId = country.Id, Contribution = 0 }
        };
    }

    public static BattleContribution ConvertCountryToBattleContribution(ICountry country)
    {
        return new BattleContribution { CountryId = country.Id, Contribution = 0 };
    }
}
