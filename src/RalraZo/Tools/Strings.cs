using RalraZo.Populations;

namespace RalraZo.Tools;

/// <summary>
///     Account for the regions you'd like exact thousand-dividers and precision for (e.g. tax) and those you want just
///     2-digit rounding (e.g. area). UI is currently texts only.
/// </summary>
public static class Strings
{
    private const double Thousand = 1000;
    private const double Million = 1e+6;


    /// <summary>
    ///     Converts a double into a user-friendly money format
    ///     1 -> 1M
    ///     1000 -> 1B
    ///     1000000 -> 1T
    ///     etc.
    /// </summary>
    /// <param name="amount">The input number, in millions</param>
    /// <returns>A string representing the money abbrevation</returns>
    public static string UserFriendlyMoney(this double amount)
    {
        // The input is in millions, so an amount under 1000 keeps the "M" suffix. For example,
        // 1500 becomes 1.5 with "B".
        var tempResult = amount;
        var postFix = "M";

        // Iterate through the powers until tempResult is below 1000
        for (var i = 0; i < 6; i++)
            if (Math.Abs(tempResult) >= Thousand)
            {
                tempResult /= Thousand;
                postFix = GetMoneySuffix(i);
            }
            else if (Math.Abs(tempResult) < 0.01) // we are in sub-dollars / cents
            {
                // An amount below 0.01 million is shown in plain units with no suffix. For
                // example, 0.005 becomes 5000. Zero also takes this branch.
                tempResult *= Million;
                postFix = "";
                break;
            }

        // The "C" format uses the current culture's currency symbol and decimal places.
        return $"{tempResult:C}{postFix}";
    }

    /// <summary>
    ///     Converts a double into a user-friendly area format
    ///     1000 -> 1000km²
    ///     1000000 -> 1Mm²
    ///     1000000000000 -> 1Gm²
    ///     etc.
    /// </summary>
    /// <param name="area">The input number, in km2</param>
    /// <returns>A string representing the area abbrevation, with two precisions</returns>
    public static string UserFriendlyArea(this double area)
    {
        var unit = "km²";
        // Each step divides by a million and moves one suffix up. For example, 2,500,000 km²
        // becomes 2.5Mm². At most 6 steps are taken.
        for (var i = 0; i < 6; i++)
            if (area >= Million)
            {
                area /= Million;
                unit = GetAreaSuffix(i);
            }

        return $"{area:0.##}{unit}";
    }

    /// <summary>
    ///     Converts a ulong number into a user-friendly number format
    ///     1000 -> 1k
    ///     1000000 -> 1M
    /// </summary>
    /// <param name="number">The input number</param>
    /// <returns>A string representing the abbreviation, with two precisions</returns>
    public static string UserFriendlyNumber(this ulong number)
    {
        // The ulong is compared against double constants, so both are compared as doubles.
        if (number < Thousand)
            return $"{number}";

        if (number < Million)
            return $"{number / Thousand:0.##}k";

        return $"{number / Million:0.##}M";
    }

    /// <summary>
    ///     Converts a double number into a user-friendly number format
    ///     1000 -> 1k
    ///     1000000 -> 1M
    /// </summary>
    /// <param name="number">The input number</param>
    /// <returns>A string representing the abbreviation, with two precisions</returns>
    public static string UserFriendlyNumber(double number)
    {
        // The cast truncates, so 999.9 is shown as 999.
        if (number < Thousand)
            return $"{(ulong)number}";

        if (number < Million)
            return $"{number / Thousand:0.##}k";

        return $"{number / Million:0.##}M";
    }

    /// <summary>
    ///     Converts a BigPopulation into a user-friendly format
    ///     1000 -> 1k
    ///     1000000 -> 1M
    /// </summary>
    /// <param name="populationNumber">The input number, from BigPopulation</param>
    /// <returns>A string representing the abbreviation, with two precisions</returns>
    public static string UserFriendlyPopulation(BigPopulation populationNumber)
    {
        // A count in persons is scaled like a plain number. A count in the million unit is already
        // in millions and only gets the "M" suffix.
        if (populationNumber.PopUnit == BigPopUnit.persons)
        {
            if (populationNumber.Amount < Thousand)
                return $"{populationNumber.Amount}";

            if (populationNumber.Amount < Million)
                return $"{populationNumber.Amount / Thousand:0.##}k";

            return $"{populationNumber.Amount / Million:0.##}M";
        }

        if (populationNumber.PopUnit == BigPopUnit.million)
            return $"{(double)populationNumber.Amount:0.##}M";

        // Any other unit gets this fixed text instead of a number.
        return "Unknown number";
    }
    

    /// <summary>
    ///     Gets the suffix for a certain "power" representing the size of the number
    /// </summary>
    /// <param name="power">The size of the number (power 0 is billions)</param>
    /// <returns>The suffix for the number</returns>
    private static string GetMoneySuffix(int power)
    {
        return power switch
        {
            0 => "B", // BILLION
            1 => "T",
            2 => "P",
            3 => "E",
            4 => "Z",
            _ => "Y"
        };
    }


    /// <summary>
    ///     Get the suffix for a certain "power"
    ///     Very similar to the money suffix, but with the added "m²"
    /// </summary>
    /// <param name="power">The size of the number</param>
    /// <returns>The suffix, e.g. power 0 = Mm², power 1 = Gm², etc.</returns>
    private static string GetAreaSuffix(int power)
    {
        return power switch
        {
            0 => "Mm²",
            1 => "Gm²",
            2 => "Tm²",
            3 => "Pm²",
            4 => "Em²",
            _ => "Zm²"
        };
    }
}
