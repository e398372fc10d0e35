/*
 * Orders countries by one statistic or by a combined score, and keeps a history of ranking points
 * per update for each country name. Each per-statistic method sorts the whole sequence, descending
 * for most measures and ascending for Infamy and WarLevel. CalculateRanking returns names; its
 * Total case sums every country's positions over all twelve orderings and sorts by that sum.
 * UpdateRankingTable records a Total ranking into History and pads new and absent names with
 * zeros, so that a position in Values corresponds to the update it came from.
 */
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Populations;
using RalraZo.Stats;

namespace Century.Library.Statistics;

public class Ranking
{
	/// <summary>
	/// Counts calls to UpdateRankingTable; a name first seen on a later update gets this many
	/// leading zeros.
	/// </summary>
	private uint _times;
	public List<Rank> History { get; set; }
	public Ranking()
	{
		History = [];
	}
	/// <summary>
	/// Every case except Total is a plain sort, so countries with equal values keep their input
	/// order because LINQ ordering is stable; an unlisted ScoreType throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static List<string> CalculateRanking(IEnumerable<ICountry> countries, ScoreType sType = ScoreType.Total)
	{
		List<string> result = [];
		switch (sType)
		{
			case ScoreType.Total:
				return CalculateRankingAll(countries);
			case ScoreType.Population:
				foreach (ICountry country in CalculatePopulationRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Area:
				foreach (ICountry country in CalculateAreaRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Money:
				foreach (ICountry country in CalculateMoneyRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Poverty:
				foreach (ICountry country in CalculateSocialClassRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Infrastructure:
				foreach (ICountry country in CalculateInfrastructureRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Medicine:
				foreach (ICountry country in CalculateHealthcareRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Infamy:
				foreach (ICountry country in CalculateInfamyRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Army:
				foreach (ICountry country in CalculateArmyRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Navy:
				foreach (ICountry country in CalculateNavyRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.AirForce:
				foreach (ICountry country in CalculateAirForceRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.Education:
				foreach (ICountry country in CalculateEducationRanking(countries)) { result.Add(country.Name); }
				return result;
			case ScoreType.WarLevel:
				foreach (ICountry country in CalculateWarlevelRanking(countries)) { result.Add(country.Name); }
				return result;
			default:
				throw new IndexOutOfRangeException("No such case in GetRankList");
		}
	}
	private static List<string> CalculateRankingAll(IEnumerable<ICountry> countries)
	{
		List<string> result = [];
		Dictionary<string, double> countryRanksSum = [];
		List<ICountry> ranks = CalculatePopulationRanking(countries);
		// Seeds each name with its population position; two countries with the same Name make Add
		// throw ArgumentException.
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum.Add(ranks[i].Name, i); }
		ranks = CalculateAreaRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateMoneyRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateSocialClassRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateArmyRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateNavyRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateAirForceRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateEducationRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateInfrastructureRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateHealthcareRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateInfamyRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		ranks = CalculateWarlevelRanking(countries);
		for (int i = 0; i < ranks.Count; i++) { countryRanksSum[ranks[i].Name] += i; }
		// Lower sums come first. With three countries, one first in every list sums to 0 and
		// leads, while one last in every list sums to 24 (2 × 12).
		foreach (var r in countryRanksSum.OrderBy(r => r.Value))
		{
			result.Add(r.Key);
		}
		return result;
	}
	public void UpdateRankingTable(List<ICountry> countries)
	{
		List<string> result = CalculateRanking(countries);

		for (int i = 0; i < countries.Count; i++)
		{
			Rank? h = History.FirstOrDefault(x => x.Name == result[i]);
			if (h != null)
			{
				// Points are count + 1 minus position: with 5 countries the first gets 6 and the
				// last gets 2, so 0 can mark an update where the name was absent.
				h.Values.Add(result.Count + 1 - result.IndexOf(result[i]));
				h.Updated = true;
			}
			else
			{
				Rank c = new();
				c.Name = result[i];
				c.Values = [];
				c.Updated = true;
				// A name first appearing on the third update (_times = 2) gets two zeros before
				// its real points.
				for (int n = 0; n < _times; n++)
				{
					c.Values.Add(0);
				}
				c.Values.Add(result.Count + 1 - result.IndexOf(result[i]));
				History.Add(c);
			}
		}
		// Names already in History but missing from this ranking get 0 for this update.
		foreach (Rank h in History.FindAll(x => !x.Updated))
		{
			h.Values.Add(0);
		}
		// Flags are reset so the next call can again tell which names it saw.
		foreach (Rank h in History)
		{
			h.Updated = false;
		}
		_times++;
	}
	private static List<ICountry> CalculatePopulationRanking(IEnumerable<ICountry> countries)
	{
		// The cast assumes every population is a BasePopulation; any other implementation throws
		// InvalidCastException.
		return countries.OrderByDescending(o => ((BasePopulation)o.Population).Amount).ToList();
	}
	private static List<ICountry> CalculateAreaRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.Territory.Area).ToList();
	}
	private static List<ICountry> CalculateMoneyRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.Money).ToList();
	}
	private static List<ICountry> CalculateSocialClassRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.Population.SocialClassRatio.SocialClassCoefficient()).ToList();
	}
	private static List<ICountry> CalculateArmyRanking(IEnumerable<ICountry> countries)
	{
		// Army, navy and air force scores all come from ArmedForces.GetEquipedMenScore with the
		// country's own population, differing only in the equipment type.
		return countries.OrderByDescending(o => o.ArmedForces.GetEquipedMenScore(o.Population, MilitaryEquipmentType.Army)).ToList();
	}
	private static List<ICountry> CalculateNavyRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.ArmedForces.GetEquipedMenScore(o.Population, MilitaryEquipmentType.Navy)).ToList();
	}
	private static List<ICountry> CalculateAirForceRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.ArmedForces.GetEquipedMenScore(o.Population, MilitaryEquipmentType.Airforce)).ToList();
	}
	private static List<ICountry> CalculateEducationRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.Population.EducationRatio.EducationCoefficient()).ToList();
	}
	private static List<ICountry> CalculateInfrastructureRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.Territory.InfrastructureLevel).ToList();
	}
	private static List<ICountry> CalculateHealthcareRanking(IEnumerable<ICountry> countries)
	{
		return countries.OrderByDescending(o => o.HealthcareLevel).ToList();
	}
	private static List<ICountry> CalculateInfamyRanking(IEnumerable<ICountry> countries)
	{
		// Ascending, so the lowest infamy ranks first, unlike the other measures.
		return countries.OrderBy(o => o.Infamy).ToList();
	}
	private static List<ICountry> CalculateWarlevelRanking(IEnumerable<ICountry> countries)
	{
		// Likewise the lowest WarLevel ranks first.
		return countries.OrderBy(o => o.WarLevel).ToList();
	}
}
