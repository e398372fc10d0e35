/*
 * Keeps poor, middle and rich shares. A non-empty instance draws rich from 1 to 9 and middle from
 * 10 to 99 thousandths, with poor taking the rest; SocialClassCoefficient weights each class a
 * factor of ten below the one above.
 */
#region

using System.Text.Json.Serialization;
using static System.Enum;

#endregion

namespace RalraZo.Populations.Attributes;

public class SocialClass : PopulationAttribute
{
    [JsonConstructor]
    public SocialClass(decimal[] percentages) : base(percentages)
    {
    }

    public SocialClass(bool empty = false) :
        base(GetNames(typeof(Values)).Length)
    {
        if (empty)
        {
            Reset(empty);
            return;
        }

        var newPercentages = new decimal[GetNames(typeof(Values)).Length];
        var rich = (decimal) Globals.Rnd.Next(1, 10);
        newPercentages[2] = rich / 1000;
        var middle = (decimal) Globals.Rnd.Next(10, 100);
        newPercentages[1] = middle / 1000;
        newPercentages[0] = 1 - newPercentages[2] - newPercentages[1];

        Percentages = newPercentages;
    }

    public decimal SocialClassCoefficient()
    {
        // Example: rich 0.005, middle 0.05 and poor 0.945 give 0.005 + 0.005 + 0.00945 = 0.01945.
        return Percentages[2] + Percentages[1] / 10 + Percentages[0] / 100;
    }

    public enum Values
    {
        Poor,
        Middle,
        Rich
    }
}
