#region

using System.Text.Json.Serialization;
using static System.Enum;

#endregion

namespace RalraZo.Populations.Attributes;

public class Education : PopulationAttribute
{
    /// <summary>
    /// Weights each level by a power of ten, highest level first; an all-Doctoral population gives
    /// 1, all-None gives 0.00001.
    /// </summary>
    public decimal EducationCoefficient()
    {
        return Percentages[5] + Percentages[4] / 10 + Percentages[3] / 100 + Percentages[2] / 1000 +
               Percentages[1] / 10000 + Percentages[0] / 100000;
    }

    [JsonConstructor]
    public Education(decimal[] percentages) : base(percentages)
    {
    }

    /// <summary>
    /// Fills the shares in thousandths with each level no larger than the one below, so the
    /// distribution narrows as education rises.
    /// </summary>
    public Education(bool empty = false) : base(GetNames(typeof(Values)).Length, empty)
    {
        if (empty) return;
        var newPercentages = new decimal[GetNames(typeof(Values)).Length];
        var tmpOne = Globals.Rnd.Next(300, 900);
        newPercentages[0] = tmpOne / (decimal) 1000;
        var totalPop = tmpOne;
        // Math.Min with 1000 - totalPop keeps the running total at or below 1000; e.g. tmpOne 700
        // caps tmpTwo below 300.
        var tmpTwo = Globals.Rnd.Next(100, Math.Min(tmpOne, 1000 - totalPop));
        newPercentages[1] = tmpTwo / (decimal) 1000;
        totalPop += tmpTwo;

        if (totalPop < 1000)
        {
            // The lower bound takes a tenth of the remaining thousandths, so each level gets
            // something while room is left.
            var tmpThree = Globals.Rnd.Next((1000 - totalPop) / 10,
                Math.Min(tmpTwo,
                    1000 - totalPop));
            newPercentages[2] = tmpThree / (decimal) 1000;
            totalPop += tmpThree;
            if (totalPop < 1000)
            {
                var tmpFour = Globals.Rnd.Next((1000 - totalPop) / 10,
                    Math.Min(tmpThree,
                        1000 - totalPop));
                newPercentages[3] = tmpFour / (decimal) 1000;
                totalPop += tmpFour;
                if (totalPop < 1000)
                {
                    var tmpFive = Globals.Rnd.Next((1000 - totalPop) / 10,
                        Math.Min(tmpFour,
                            1000 - totalPop));
                    newPercentages[4] = tmpFive / (decimal) 1000;
                    totalPop += tmpFive;
                    if (totalPop < 1000)
                    {
                        var tmpSix = Globals.Rnd.Next((1000 - totalPop) / 10,
                            Math.Min(tmpFive,
                                1000 - totalPop));
                        newPercentages[5] = tmpSix / (decimal) 1000;
                        totalPop += tmpSix;
                        if (totalPop < 1000)
                        {
                            // Any unassigned remainder goes to None so the shares sum to exactly
                            // 1.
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
