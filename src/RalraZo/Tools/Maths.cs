namespace RalraZo.Tools;

/// <summary>
///     Spots where we have the same and just differ in type (like => int decrease / float increase) are good targets for
///     this.
/// </summary>
public static class Maths
{
    /// <summary>
    ///     Calculates a certain number of score, where every value amounts to a portion of 1 (Normalizing the float values).
    ///     Like this: [0.3, 0.2, 0.1]
    ///     Equivalent to a distribution of [3,2,1] in type int
    /// </summary>
    /// <param name="arrayLength"></param>
    /// <returns>An array of decimals</returns>
    public static decimal[] DistributeDecreasing(int arrayLength)
    {
        // The weights are n, n-1, … 1 divided by their sum, so they add up to 1. For example, with
        // length 3 the sum is 6, giving [0.5, 0.333…, 0.1666…]. A length of 0 returns an empty
        // array without dividing.
        var sum = GaussFormula(arrayLength);
        var ret = new decimal[arrayLength];
        for (var i = 0; i < arrayLength; i++) ret[i] = (decimal)(arrayLength - i) / sum;

        return ret;
    }

    /// <summary>
    ///     Calculates a certain number of score, where every value amounts to a portion of 1 (Normalizing the float values).
    ///     Like this: [0.1, 0.2, 0.3]
    ///     Equivalent to a distribution of [1,2,3] in type decimal
    /// </summary>
    /// <param name="arrayLength"></param>
    /// <returns>An array of decimals</returns>
    public static decimal[] DistributeIncreasing(int arrayLength)
    {
        var sum = GaussFormula(arrayLength);
        var ret = new decimal[arrayLength];
        // This mirrors DistributeDecreasing. With length 3 it gives [0.1666…, 0.333…, 0.5].
        for (var i = 0; i < arrayLength; i++) ret[i] = (decimal)(i + 1) / sum; // No concept of zero in this system.

        return ret;
    }

    private static int GaussFormula(int maxNumber)
    {
        // n * (n + 1) is always even, so the integer division is exact. For example, 4 gives 10.
        return maxNumber * (maxNumber + 1) / 2;
    }
}
