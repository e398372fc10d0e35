using System.Text.Json.Serialization;
using RalraZo.Logging;

namespace RalraZo.Populations;

/// <summary>
///     A population that is initialized with a mathematical unit value, e.g. 50 billions
///     BasePopulation can only count people as individuals, e.g. singles persons [the universal unit of the population].
///     Use any child class to count persons in other units, like 3.4Billion.
/// </summary>
public abstract class BasePopulation
{
    /// <summary>
    ///     Base constructor that should only be run by child constructors
    ///     Use public methods Add/Remove to manipulate it
    /// </summary>
    /// <param name="amount">The number of people in the population.</param>
    public BasePopulation(ulong amount)
    {
        Amount = amount;
    }


    /// <summary>
    ///     The amount of people in this population. Limited to ulong-max
    ///     Low-level constructors can change the Population
    /// </summary>
    [JsonPropertyName("Amount")]
    public ulong Amount { get; protected set; }

    /// <summary>
    ///     Used on the BigPopulation for storing decimal point changes -> below 1000 changes.
    ///     -> 1000.4 == 1000 (+ 0.4 stored remainder)
    /// </summary>
    [JsonPropertyName("Remainder")]
    protected decimal Remainder { get; set; }


    /// <summary>
    ///     Adds a single number people to the population. Most often used for "birth" events.
    /// </summary>
    /// <param name="amount">The number of people to add</param>
    public void Add(ulong amount)
    {
        try
        {
            // checked makes an overflow throw, so the count is clamped to ulong.MaxValue instead
            // of wrapping round to a small number.
            Amount = checked(Amount + amount);
        }
        catch (OverflowException)
        {
            LogEvent.LogAnEvent($"Add population (ulong) overflow by {(decimal)Amount + amount}", LogLevel.Error);
            Amount = ulong.MaxValue;
        }
    }

    /// <summary>
    ///     Adds a single floating point number people to the population.
    ///     Converts to ulong. Most often used for "birth" events.
    /// </summary>
    /// <param name="amount">The number of people to add</param>
    public void Add(decimal amount)
    {
        if (amount < 0m)
            throw new ArgumentException($"AddPopulation amount must be larger than 0, got {amount}");

        decimal tempAmount;
        try
        {
            // Decimal addition throws OverflowException by itself, with no checked context needed.
            tempAmount = amount + Remainder;
        }
        catch (OverflowException)
        {
            tempAmount = ulong.MaxValue;
            LogEvent.LogAnEvent($"Add population (decimal) overflow by {amount} + {Remainder}", LogLevel.Error);
        }

        // The cast truncates and the fraction is kept for the next call. For example, 2.7 plus a
        // remainder of 0.4 gives 3.1: 3 people are added and 0.1 is kept.
        var whole = (ulong)tempAmount;
        Remainder = tempAmount - whole;
        Add(whole);
    }


    /// <summary>
    ///     Decreases the population.
    /// </summary>
    /// <param name="amount">an amount of people to remove</param>
    /// <exception cref="ArgumentException"></exception>
    public void Remove(ulong amount)
    {
        // This guard keeps Amount from going below zero, so the checked subtraction cannot
        // underflow.
        if (amount > Amount)
            throw new ArgumentException(
                $"Trying to remove more population than there is. got {amount}, can remove {Amount}");

        Amount = checked(Amount - amount);
    }


    /// <summary>
    ///     Decreases the population. Floating point, so converted to ulong.
    /// </summary>
    /// <param name="amount">an amount of people to remove</param>
    /// <exception cref="ArgumentException"></exception>
    public void Remove(decimal amount)
    {
        if (amount < 0) throw new ArgumentException($"RemovePopulation amount must be larger than 0. got {amount}");
        if (amount > Amount)
            throw new ArgumentException(
                $"Trying to remove more population than there is. got {amount}, can remove {Amount}");

        // The stored fraction is used up first and may become negative. For example, with a
        // remainder of 0.4, removing 2.7 gives 2.3: 2 people are removed and the remainder becomes
        // -0.3, which still adds up to 2.7 in total.
        var toRemove = amount - Remainder;
        var whole = (ulong)toRemove;
        Remainder = -(toRemove - whole);
        Remove(whole);
    }
}
