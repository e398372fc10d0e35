/*
 * Draws a random whole-number area whose range widens with population, or falls between bounds the
 * caller gives; both use Globals.Rnd, whose upper bound is exclusive.
 */
namespace RalraZo.Generators;

public static class AreaGenerator
{
    public static double ReturnArea(ulong population)
    {
        double area;
        // Example: a population of 50,000 falls in the second band, giving an area from 500 to
        // 49,999.
        if (population < 10000)
            area = Globals.Rnd.Next(100, 20000);
        else if (population < 100000)
            area = Globals.Rnd.Next(500, 50000);
        else if (population < 1000000)
            area = Globals.Rnd.Next(1000, 100000);
        else if (population < 10000000)
            area = Globals.Rnd.Next(5000, 1000000);
        else if (population < 100000000)
            area = Globals.Rnd.Next(10000, 5000000);
        else
            area = Globals.Rnd.Next(50000, 20000000);
        return area;
    }

    public static double ReturnAreaWithin(double minArea, double maxArea)
    {
        return Globals.Rnd.Next((int) minArea, (int) maxArea);
    }
}
