/*
 * Tracks employment shares across five categories; a non-empty instance starts with everyone in
 * Other. GetTotalMilitaryPercentage adds the Soldiers, Sailors and Pilots shares, so 0.01, 0.005
 * and 0.002 give 0.017.
 */
#region

using System.Text.Json.Serialization;
using static System.Enum;

#endregion

namespace RalraZo.Populations.Attributes;

public class Employment : PopulationAttribute
{
    [JsonConstructor]
    public Employment(decimal[] percentages) : base(percentages)
    {
    }

    public Employment(bool empty = false) : base(GetNames(typeof(Values)).Length, empty)
    {
    }

    public decimal GetTotalMilitaryPercentage()
    {
        return Percentages[(int) Values.Soldiers] + Percentages[(int) Values.Sailors] + Percentages[(int) Values.Pilots];
    }

    public enum Values
    {
        Other = 0,
        State = 1,
        Soldiers = 2,
        Sailors = 3,
        Pilots = 4
    }
}
