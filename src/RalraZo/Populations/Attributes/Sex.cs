/*
 * Splits a population into male and female shares. A non-empty instance gets a male share of 495
 * to 509 thousandths and the remainder female; an empty one holds zeros.
 */
#region

using System.Text.Json.Serialization;
using static System.Enum;

#endregion

namespace RalraZo.Populations.Attributes;

public class Sex : PopulationAttribute
{
    [JsonConstructor]
    public Sex(decimal[] percentages) : base(percentages)
    {
    }

    public Sex(bool empty = false) : base(GetNames(typeof(Values)).Length)
    {
        var newPercentages = new decimal[GetNames(typeof(Values)).Length];
        if (!empty)
        {
            var male = Globals.Rnd.Next(495, 510);
            newPercentages[0] = male / (decimal) 1000;
            newPercentages[1] = 1 - newPercentages[0];
        }

        Percentages = newPercentages;
    }

    public enum Values
    {
        Male,
        Female
    }
}
