using System;

namespace RalraZo.Countries;

/// <summary>
/// Provides methods for manipulating countries and population.
/// </summary>
public static class CountryTools
{
    /// <summary>
    /// Creates a new nation based on a template nation. Population to move is already randomized in the new country
    /// </summary>
    /// <param name="targetCountry">The target country of the separatist movement.</param>
    /// <param name="newCountry">The country that has been separated from the target country.</param>
    /// <returns>The new nation created from the target nation.</returns>
    public static ICountry CreateNewNationFromTemplate(ICountry targetCountry, ICountry newCountry)
    {
            // The separating country's population and area are taken from the target, so the
            // template must already hold its randomized share.
            targetCountry.Population.Remove(newCountry.Population, false);
            targetCountry.Territory.Area -= newCountry.Territory.Area;
            // Infamy falls by 10 but never below 0. For example, 7 becomes 0.
            targetCountry.Infamy = Math.Max(targetCountry.Infamy - 10, 0);

            return newCountry;
    }
}
