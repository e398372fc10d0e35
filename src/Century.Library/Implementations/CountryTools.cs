/*
 * Extension that returns those countries in `allCountries` whose `Id` appears in the array,
 * keeping `allCountries`' order.
 */
using RalraZo.Countries;

namespace Century.Library.Implementations;
public static class CountryTools
{
	public static List<ICountry> ExtractCountriesInList(this int[] list, List<ICountry> allCountries)
	{
		List<ICountry> outcome = new();
		foreach (var country in allCountries)
		{
			if (list.ToList().Contains(country.Id))
			{
				outcome.Add(country);
			}
		}
		return outcome;
	}
}
