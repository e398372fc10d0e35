/*
 * Base for population attributes, each keeping one decimal fraction per category in an array
 * guarded by a lock. Every assignment to Percentages is checked: an array summing to 1 or 0 within
 * 0.0000000001 is stored as given, an array near 1 or 0 at three decimals is corrected by
 * AdjustPercentages, and any other throws. Move shifts share between categories and Amount turns
 * shares into headcounts. PickMainValue and AssignPercentageOfMainValue serve derived classes that
 * generate random distributions.
 */
#region

using System.Text.Json.Serialization;
using RalraZo.Logging;

#endregion

namespace RalraZo.Populations.Attributes;

public abstract class PopulationAttribute
{
    private readonly object _lock = new();

    private decimal[] _percentages;

    [JsonConstructor]
    protected PopulationAttribute(decimal[] percentages)
    {
        Percentages = percentages;
    }

    protected PopulationAttribute(int numberOfTypes, bool empty = false)
    {
        Percentages = new decimal[numberOfTypes];
        if (!empty) Percentages[0] = 1;
    }

    protected PopulationAttribute(int numberOfTypes, IEnumerable<decimal> startPercentages)
    {
        var startPerc = (startPercentages as decimal[]) ?? startPercentages.ToArray();
        if (numberOfTypes != startPerc.Length)
            throw new ArgumentException(
                $"Wrong length of percentages array. Expected {numberOfTypes}, got {startPerc.Length}");
        // Only totals of 1 or 0 are accepted here; unlike the setter, this constructor tries no
        // rounding correction.
        if (Math.Abs(startPerc.Sum() - (decimal) 1.0) >
            (decimal) 0.0000000001 &&
            Math.Abs(startPerc.Sum() - (decimal) 0.0) > (decimal) 0.0000000001)
            throw new
                ArgumentException(
                    $"Population start percentages must be between 100% (1) or 0% (0). Got {startPercentages.Sum()}");

        Percentages = startPerc;
    }

    public decimal[] Percentages
    {
        get
        {
            lock (_lock)
            {
                // Returns the stored array itself, not a copy.
                return _percentages;
            }
        }
        set
        {
            lock (_lock)
            {
                // Example: a sum of 0.9995 rounds to 1.000 and is corrected, while a sum of 0.98
                // makes AdjustPercentages throw.
                if (Math.Abs(value.Sum() - (decimal) 1.0) >
                    (decimal) 0.0000000001 &&
                    Math.Abs(value.Sum() - (decimal) 0.0) > (decimal) 0.0000000001)
                    _percentages = AdjustPercentages(value);
                else
                    _percentages = value;
            }
        }
    }

    public void Move(int fromType, int toType, decimal percentage)
    {
        // A request above 1, below 0 or above the source share is logged and replaced by the whole
        // source share. Example: asking for 0.3 from a share of 0.2 moves 0.2.
        if (percentage > 1 || percentage < 0 || percentage > Percentages[fromType])
        {
            LogEvent.LogAnEvent(
                $"Can't move more than 1 (100%) or less/equal than 0 (0%) or available amount. Got {percentage} from {fromType} to {toType}. Available and moved: {Percentages[fromType]}",
                LogLevel.Error, null);
            percentage = Percentages[fromType];
        }

        lock (_lock)
        {
            _percentages[fromType] -= percentage;
            // after removing the movers, add them to their new categorie 
            _percentages[toType] += percentage;
        }
    }

    public ulong[] Amount(ulong amount)
    {
        if (amount == 0) return new ulong[Percentages.Length];

        var amounts = new List<ulong>();

        foreach (var p in Percentages)
        {
            try
            {
                // Each headcount is truncated, so the counts can sum to less than the total.
                // Example: three shares of one third each of 10 people give 3, 3 and 3.
                amounts.Add((ulong) (p * amount));
            }
            catch (Exception e)
            {
                // Converting decimal to ulong throws when the result is out of range; the rethrow
                // adds the total and the share to the message.
                throw new OverflowException(e.Message + $" {amount} amount, {p} percentage");
            }
        }

        return amounts.ToArray();
    }

    public void Reset(bool empty = false)
    {
        Percentages = new decimal[Percentages.Length];
        lock (_lock)
        {
            if (!empty) _percentages[0] = 1;
        }
    }

    private static decimal[] AdjustPercentages(decimal[] percentages)
    {
        // When the sum rounds to 1, the whole difference goes onto the largest entry (the first
        // one if tied), changing the passed array in place. Example: 0.5, 0.3, 0.1996 becomes
        // 0.5004, 0.3, 0.1996.
        if (Math.Round(percentages.Sum(), 3, MidpointRounding.AwayFromZero) == 1)
        {
            LogEvent.LogAnEvent(
                $"AdjustPercentages {string.Join(" ; ", percentages.ToArray())} sum != 1, sum: {percentages.Sum()}",
                LogLevel.Warning, null);
            var maxValue = percentages.Max();
            var indexOfMaxValue = percentages.ToList().IndexOf(maxValue);
            // set highest value + (1 - sum)
            percentages[indexOfMaxValue] += (decimal) 1.0 - percentages.Sum();
        }
        else if (Math.Round(percentages.Sum(), 3, MidpointRounding.ToEven) == 0)
        {
            LogEvent.LogAnEvent(
                $"AdjustPercentages {string.Join(" ; ", percentages.ToArray())} sum != 0, sum: {percentages.Sum()}",
                LogLevel.Warning, null);
            // When the sum rounds to 0, the largest entry and then the smallest entry are set to
            // zero; all other entries stay as they are.
            var maxValue = percentages.Max();
            var indexOfMaxValue = percentages.ToList().IndexOf(maxValue);
            percentages[indexOfMaxValue] = 0;
            var minValue = percentages.Min();
            var indexOfMinValue = percentages.ToList().IndexOf(minValue);
            percentages[indexOfMinValue] = 0;
        }
        else
        {
            LogEvent.LogAnEvent(
                $"AdjustPercentages not possible for {string.Join(" ; ", percentages.ToArray())} sum != 1 | 0, sum: {percentages.Sum()}",
                LogLevel.Error, null);
            throw new ArgumentException($"AdjustPercentages not possible for {string.Join(" ; ", percentages.ToArray())} sum != 1 | 0," +
                                        $" sum: {percentages.Sum()}");
        }

        return percentages;
    }

    protected static int PickMainValue(ulong population, int numberOfValues)
    {
        // Each digit beyond three in the population removes one index from the top of the range,
        // always leaving at least one. Example: 5,000,000 has 7 digits, so with 10 values the main
        // index is 0 to 5.
        var excludedValues = Math.Max(population.ToString().Length - 3, 0);
        excludedValues = Math.Min(excludedValues, numberOfValues - 1);
        return Globals.Rnd.Next(0, numberOfValues - excludedValues);
    }

    protected static int AssignPercentageOfMainValue(double area)
    {
        // This uses the length of the area's default string form, so decimal places count too.
        // Example: area 12345 gives a spread of 2 and a main share of 97 to 100 percent.
        var spread = Math.Max(area.ToString().Length - 3, 0);
        spread = Math.Min(spread, 98);
        return Globals.Rnd.Next(99 - spread, 101);
    }
}
