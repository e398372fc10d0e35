/*
 * Checks that world totals and averages agree with the countries after 30 days of a seeded world,
 * and that a country formats its population, area and money as text.
 */
using RalraZo.Populations;
using Xunit;

namespace Century.Tests;

public class ReadoutTests
{
    [Fact]
    public void WorldTotalsAgreeWithTheCountriesTheySum()
    {
        var world = TestWorlds.Random(61);
        for (var day = 0; day < 30; day++)
        {
            world.AdvanceDay();
        }
        var countries = world.Countries;

        var population = world.GetWorldPopulation();
        Assert.Equal(BigPopUnit.none, population.PopUnit);
        // Aggregate with a ulong seed sums the populations, since Enumerable.Sum has no ulong
        // overload.
        Assert.Equal(countries.Aggregate(0UL, (sum, c) => sum + c.Population.Amount), population.Amount);
        Assert.Equal(countries.Sum(c => c.Territory.Area), world.GetWorldArea());
        Assert.Equal(countries.Sum(c => c.Money), world.GetWorldMoney());
        Assert.Equal(countries.Sum(c => c.GetExpectedMoneyChange()), world.GetWorldMoneyDailyChange(), 6);
        Assert.Equal(countries.Aggregate(0UL, (sum, c) => sum + c.ArmedForces.SmallShips.GetTotal()), world.GetWorldEquipment()[4]);
        Assert.Equal(countries.Aggregate(0UL, (sum, c) => sum + c.Factories.Amount[2]), world.GetWorldMilitaryProduction()[2]);
        // The world averages only need to fall between the lowest and highest country.
        Assert.InRange(world.GetWorldHealthCareLevel(), countries.Min(c => c.HealthcareLevel), countries.Max(c => c.HealthcareLevel));
        Assert.InRange(world.GetWorldInfrastructureLevel(), countries.Min(c => c.Territory.InfrastructureLevel), countries.Max(c => c.Territory.InfrastructureLevel));
        // Education, employment and social class shares are percentages that sum to 100.
        Assert.Equal(100, world.GetWorldEducationLevel().Sum(), 6);
        Assert.Equal(100, world.GetWorldEmployment().Sum(), 6);
        Assert.Equal(100, world.GetWorldSocialClassLevel().Sum(), 6);
    }

    [Fact]
    public void ACountryReadsItsFiguresAsText()
    {
        var world = TestWorlds.Random(62);
        var country = world.Countries[0];
        // Population is set to exactly 1,500,000 by removing all of it first.
        country.Population.Remove(country.Population.Amount);
        country.Population.Add(1500000UL);
        country.Territory.Area = 2500000;
        country.Money = 1500;

        Assert.Equal("1.5M", country.GetPopulation());
        Assert.Equal("2.5Mm²", country.GetArea());
        var money = country.GetMoney();
        Assert.Equal(2, money.Length);
        // Money of 1500 reads as 1.50B at the end of the first of the two strings.
        Assert.Matches(@"1\.50B$", money[0]);
    }
}
