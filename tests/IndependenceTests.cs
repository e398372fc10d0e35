/*
 * Checks the independence rules on seeded random worlds. Each of the three ways to found a nation
 * adds one country at the end of the list, keeps world area and population, and raises an event
 * for it. A world where every country has a single religion and culture splits off nothing.
 */
using Century.Library.Independence;
using RalraZo.Countries;
using Xunit;

namespace Century.Tests;

public class IndependenceTests
{
    [Fact]
    public void EachReasonForANewNationSplitsACountryOff()
    {
        var world = TestWorlds.Random(81);
        // The largest country's war level is raised to 50 before the creators run, for the
        // war-level case.
        world.Countries.OrderByDescending(c => c.Population.Amount).First().WarLevel = 50;
        var creators = new Action<List<ICountry>>[]
        {
            IndependenceDeclarations.CreateNewNationByCulture,
            IndependenceDeclarations.CreateNewNationByReligion,
            IndependenceDeclarations.CreateNewNationByHighWarlevel,
        };

        foreach (var create in creators)
        {
            var countries = world.Countries.Count;
            var area = world.GetWorldArea();
            var people = world.GetWorldPopulation().Amount;

            var events = TestWorlds.Events(() => create([]));

            Assert.Equal(countries + 1, world.Countries.Count);
            // Area is compared to three decimal places, population exactly.
            Assert.Equal(area, world.GetWorldArea(), 3);
            Assert.Equal(people, world.GetWorldPopulation().Amount);
            Assert.Contains(events, e => e.Title == "A new nation rises!" && e.CountryIDs[0] == world.Countries[^1].Id);
        }
    }

    [Fact]
    public void ACountryOfOneReligionAndOneCultureHasNoMinorityToSplitOff()
    {
        var world = TestWorlds.Random(82);
        foreach (var country in world.Countries)
        {
            // Reset leaves each country without a minority religion or culture.
            country.Population.ReligionsRatio.Reset();
            country.Population.CulturesRatio.Reset();
        }
        var (countries, people) = (world.Countries.Count, world.GetWorldPopulation().Amount);

        IndependenceDeclarations.CreateNewNationByReligion([]);
        IndependenceDeclarations.CreateNewNationByCulture([]);

        Assert.Equal(countries, world.Countries.Count);
        Assert.Equal(people, world.GetWorldPopulation().Amount);
    }
}
