/*
 * Holds education-level shares from None to Doctoral. The default constructor draws a random
 * distribution in thousandths that sums to exactly 1, and EducationCoefficient condenses it into
 * one weighted number.
 */
#region

using System.Text.Json.Serialization;
using static System.Enum;

#endregion

namespace RalraZo.Populations.Attributes;

public class Education : PopulationAttribute
{
    public decimal EducationCoefficient()
    {
        // Each level down counts a tenth as much as the one above. Example: everyone at None gives
        // 0.00001, and everyone at Doctoral gives 1.
        return Percentages[5] + Percentages[4] / 10 + Percentages[3] / 100 + Percentages[2] / 1000 +
               Percentages[1] / 10000 + Percentages[0] / 100000;
    }

    [JsonConstructor]
    public Education(decimal[] percentages) : base(percentages)
    {
    }

    public Education(bool empty = false) : base(GetNames(typeof(Values)).Length, empty)
    {
        // An empty instance keeps the all-zero array the base made.
        if (empty) return;
        var newPercentages = new decimal[GetNames(typeof(Values)).Length];
        // None takes 300 to 899 thousandths, because Next's upper bound is exclusive.
        var none = Globals.Rnd.Next(300, 900);
        newPercentages[0] = none / (decimal) 1000;
        var totalPop = none;
        // Math.Min with 1000 - totalPop keeps the running total at or below 1000; e.g. a None share of 700
        // thousandths caps Primary below 300.
        var primary = Globals.Rnd.Next(100, Math.Min(none, 1000 - totalPop));
        newPercentages[1] = primary / (decimal) 1000;
        totalPop += primary;

        if (totalPop < 1000)
        {
            // Each later level takes at least a tenth of what remains, and less than both the
            // remainder and the level below. Example: None 500 and Primary 300 leave 200, so
            // Secondary falls between 20 and 199.
            var secondary = Globals.Rnd.Next((1000 - totalPop) / 10,
                Math.Min(primary,
                    1000 - totalPop));
            newPercentages[2] = secondary / (decimal) 1000;
            totalPop += secondary;
            if (totalPop < 1000)
            {
                var graduate = Globals.Rnd.Next((1000 - totalPop) / 10,
                    Math.Min(secondary,
                        1000 - totalPop));
                newPercentages[3] = graduate / (decimal) 1000;
                totalPop += graduate;
                if (totalPop < 1000)
                {
                    var postgraduate = Globals.Rnd.Next((1000 - totalPop) / 10,
                        Math.Min(graduate,
                            1000 - totalPop));
                    newPercentages[4] = postgraduate / (decimal) 1000;
                    totalPop += postgraduate;
                    if (totalPop < 1000)
                    {
                        var doctoral = Globals.Rnd.Next((1000 - totalPop) / 10,
                            Math.Min(postgraduate,
                                1000 - totalPop));
                        newPercentages[5] = doctoral / (decimal) 1000;
                        totalPop += doctoral;
                        if (totalPop < 1000)
                        {
                            // Whatever Doctoral leaves unassigned goes back to None, so the shares
                            // sum to exactly 1 and the setter keeps them as given.
                            newPercentages[0] += (1000 - (decimal) totalPop) / 1000;
                        }
                    }
                }
            }
        }

        Percentages = newPercentages;
    }

    public enum Values
    {
        None,
        Primary,
        Secondary,
        Graduate,
        Postgraduate,
        Doctoral
    }
}
