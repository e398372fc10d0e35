/*
 * Stores culture shares as fractions per Values entry. The population-and-area constructor draws a
 * random mix in which one culture dominates, and PopulationAttribute's shared helpers choose which
 * culture and how strongly.
 */
#region

using System.Text.Json.Serialization;
using static System.Enum;

#endregion

namespace RalraZo.Populations.Attributes;

public class Cultures : PopulationAttribute
{
    [JsonConstructor]
    public Cultures(decimal[] percentages) : base(percentages)
    {
    }

    public Cultures(bool empty = false) : base(GetNames(typeof(Values)).Length, empty)
    {
    }

    /// <summary>
    /// The base first puts 100% in the first entry; the generated array then replaces it.
    /// </summary>
    public Cultures(ulong population, double area) :
        base(GetNames(typeof(Values)).Length, false)
    {
        if (area < 0) throw new ArgumentException("Area must be >= 0 in Religions constructor");

        var newPercentages = new decimal[GetNames(typeof(Values)).Length];
        var mainValue = PickMainValue(population, newPercentages.Length);
        var mainPercentage = AssignPercentageOfMainValue(area);
        newPercentages[mainValue] = (decimal) mainPercentage / 100;
        if (mainPercentage < 100)
        {
            var restPercentNeeded = 100 - mainPercentage;
            // The remaining whole percents go in random chunks to random entries, possibly the
            // main one, until none remain, so the total is exactly 100%. Example: a main share of
            // 97 leaves 3, which might be split as 2 then 1.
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
        Central_African,
        East_African,
        South_African,
        West_African,
        Arabian,
        Central_Asian,
        East_Asian,
        Southeast_Asian,
        North_European,
        South_European,
        East_European,
        Indian,
        Native_American,
        Oceanic,
        Russian,
        Latin_American
    }
}
