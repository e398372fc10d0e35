/*
 * Stores religion shares as fractions per Values entry. The population-and-area constructor draws
 * a random mix dominated by one religion, using the PopulationAttribute helpers in the same scheme
 * as Cultures.
 */
#region

using System.Text.Json.Serialization;
using static System.Enum;

#endregion

namespace RalraZo.Populations.Attributes;

public class Religions : PopulationAttribute
{
    [JsonConstructor]
    public Religions(decimal[] percentages) : base(percentages)
    {
    }

    public Religions(bool empty = false) : base(GetNames(typeof(Values)).Length, empty)
    {
    }

    /// <summary>
    /// The base is told to start empty here, so it holds all zeros until the generated array
    /// replaces it.
    /// </summary>
    public Religions(ulong population, double area) :
        base(GetNames(typeof(Values)).Length, true)
    {
        if (area < 0) throw new ArgumentException("Area must be >= 0 in Religions constructor");

        var newPercentages = new decimal[GetNames(typeof(Values)).Length];
        var mainValue = PickMainValue(population, newPercentages.Length);
        var mainPercentage = AssignPercentageOfMainValue(area);
        newPercentages[mainValue] = (decimal) mainPercentage / 100;
        if (mainPercentage < 100)
        {
            var restPercentNeeded = 100 - mainPercentage;
            // The remaining whole percents go in random chunks to random entries until exactly
            // 100% is assigned. When the area's string form has at most three characters, the main
            // share is already 99 or 100.
            while (restPercentNeeded > 0)
            {
                var otherValue = Globals.Rnd.Next(0, newPercentages.Length);
                var percentage = Globals.Rnd.Next(1, restPercentNeeded + 1);
                newPercentages[otherValue] += percentage / (decimal) 100;
                restPercentNeeded -= percentage;
            }
        }

        Percentages = newPercentages;
    }

    public enum Values
    {
        Christian,
        Muslim,
        Secular,
        Hindu,
        Buddhist,
        Sikh,
        Jewish,
        Jain,
        Shinto,
        Zoroastrian
    }
}
