/*
 * Checks how a random world starts and how its daily run behaves. The starting countries, the
 * limit of random wars to computer-run countries, rankings, AI building, population aging, the end
 * date, world wars and absorbing tiny countries are all covered. Most tests seed a world through
 * TestWorlds.Random and advance it. Others call one part directly: AI.AdvanceDay on a single
 * country, PopulationUpdater.UpdatePopulation on a standalone Population, or
 * Ranking.CalculateRanking.
 */
using Century.Library;
using Century.Library.Constants;
using Century.Library.Statistics;
using RalraZo;
using RalraZo.Equipments;
using RalraZo.Players;
using RalraZo.Populations;
using RalraZo.Populations.Attributes;
using RalraZo.Stats;
using Xunit;

namespace Century.Tests;

public class WorldTests
{
    [Fact]
    public void RandomWorldStartsWithHundredDistinctFlaggedCountriesAndRunsAYear()
    {
        World world = null;
        // Making the world already raises events, so creation runs inside the capture.
        var events = TestWorlds.Events(() => world = TestWorlds.Random());

        Assert.Equal(100, world.Countries.Count);
        Assert.Equal(100, world.Countries.Select(c => c.Name).Distinct().Count());
        Assert.All(world.Countries, c =>
        {
            Assert.Equal(60, c.Flag.GetLength(0));
            Assert.Equal(30, c.Flag.GetLength(1));
            Assert.True(c.Population.Amount > 0 && c.Territory.Area > 0 && c.Money > 0);
        });
        var large = world.Countries.Where(c => c.Population.Amount > 1000000).ToList();
        Assert.NotEmpty(large);
        // Only countries over a million people must start with schools and factories.
        Assert.All(large, c => Assert.True(c.MilitarySchools.Amount.Sum(x => (long)x) > 0 && c.Factories.Amount.Sum(x => (long)x) > 0));
        // A new world begins with exactly one war, and each rank has one recorded value.
        Assert.Single(world.Wars);
        Assert.All(world.Statistics.History, rank => Assert.Single(rank.Values));
        Assert.Contains(events, e => e.Title == "Happy new year" && e.Date == new DateTime(1910, 1, 1));

        // 1910 is not a leap year, so 365 days lead from 1 January 1910 to 1 January 1911.
        for (var day = 0; day < 365; day++)
        {
            Assert.True(world.AdvanceDay());
        }
        Assert.Equal(new DateTime(1911, 1, 1), world.Date);
        // Only ranks whose name still matches a living country gain a second value; absorbed
        // countries are skipped.
        Assert.All(world.Statistics.History.Where(r => world.Countries.Any(c => c.Name == r.Name)),
            rank => Assert.Equal(2, rank.Values.Count));
    }

    [Fact]
    public void OnlyAComputerRunCountryStartsARandomWar()
    {
        var world = TestWorlds.Random(2);
        Assert.NotNull(world.GenerateRandomWar());

        foreach (var country in world.Countries)
        {
            // With every country human-run, no random war can be started.
            country.PlayerType = PlayerType.Human;
        }
        Assert.Null(world.GenerateRandomWar());
    }

    [Fact]
    public void EveryScoreTypeRanksEveryCountry()
    {
        var world = TestWorlds.Random(3);
        foreach (var type in Enum.GetValues<ScoreType>())
        {
            Assert.Equal(world.Countries.Count, Ranking.CalculateRanking(world.Countries, type).Count);
        }
    }

    [Fact]
    public void TheAiBuildsOnlyTheSevenFactoriesAndThreeSchools()
    {
        var world = TestWorlds.Random(4);
        world.Date = new DateTime(1916, 1, 1);
        foreach (var country in world.Countries)
        {
            // Money and war level are raised so every country is able to build.
            country.Money = 1000;
            country.WarLevel = 5;
        }
        var factoriesBefore = world.Countries.Sum(c => c.Factories.Amount.Sum(x => (long)x));

        foreach (var country in world.Countries)
        {
            AI.AdvanceDay(country, world.Date);
            // The factory array keeps one slot for each EquipmentType name, and schools keep three
            // slots, however much is built.
            Assert.Equal(Enum.GetNames<EquipmentType>().Length, country.Factories.Amount.Length);
            Assert.Equal(3, country.MilitarySchools.Amount.Length);
        }

        Assert.True(world.Countries.Sum(c => c.Factories.Amount.Sum(x => (long)x)) > factoriesBefore);
    }

    [Fact]
    public void TheAiStopsSchoolsAtTenPercentInTheForcesAndCutsThemOverFifty()
    {
        var world = TestWorlds.Random(8);
        var country = world.Countries.OrderByDescending(c => c.Population.Amount).First();
        country.Money = 1000;
        country.WarLevel = 5;
        // With 0.11 in the third slot, the schools stay unchanged even though money grows.
        country.Population.EmploymentRatio.Percentages = [0.39m, 0.5m, 0.11m, 0, 0];
        // A positive expected change shows that lack of money is not why nothing is built.
        Assert.True(country.GetExpectedMoneyChange() > 0);
        var schools = country.MilitarySchools.Amount.ToArray();

        AI.AdvanceDay(country, world.Date);
        Assert.Equal(schools, country.MilitarySchools.Amount);

        country.Population.EmploymentRatio.Percentages = [0.4m, 0, 0.6m, 0, 0];
        country.MilitarySchools.Amount[0] = 20;
        AI.AdvanceDay(country, world.Date);
        // With 0.6 in the third slot, school 0 drops from 20 to 19 in one day.
        Assert.Equal(19UL, country.MilitarySchools.Amount[0]);
    }

    [Fact]
    public void ASmallPopulationAgesDiesOfOldAgeAndReturnsItsOwnChange()
    {
        var population = new Population(3000, 100, empty: false);
        var ages = new decimal[Enum.GetNames<AgeGroup.Values>().Length];
        // Half the people are in the youngest group and half in the oldest.
        ages[0] = ages[^1] = 0.5m;
        population.AgeGroupRatio.Percentages = ages;

        for (var day = 0; day < 10; day++)
        {
            PopulationUpdater.UpdatePopulation(population, 50, 50, 0);
        }

        // 1,500 people a group: 1500 / 3650 a day move up, and as many die of old age.
        Assert.InRange(population.AgeGroupRatio.Amount(population.Amount)[1], 3UL, 5UL);
        // About 0.41 deaths a day for ten days is about 4, so 3,000 falls to about 2,996.
        Assert.InRange(population.Amount, 2995UL, 2997UL);

        var fertile = new Population(100000, 100, empty: false);
        var change = PopulationUpdater.UpdatePopulation(fertile, 50, 50, 0);
        // The returned change must match the actual change in amount to within one person.
        Assert.InRange(change - ((decimal)fertile.Amount - 100000), -1m, 1m);
    }

    [Fact]
    public void TheWorldStopsAtItsEndDate()
    {
        Globals.Rnd = new Random(5);
        var world = new World("Short", new DateTime(1910, 1, 1), new DateTime(1910, 1, 3));
        Constants.World = world;

        Assert.True(world.AdvanceDay());
        Assert.True(world.AdvanceDay());
        // The third day would pass the end date, so it returns false and the date stays at the end
        // date.
        Assert.False(world.AdvanceDay());
        Assert.Equal(new DateTime(1910, 1, 3), world.Date);
    }

    [Fact]
    public void TensionAboveHundredStartsAWorldWar()
    {
        var world = TestWorlds.Random(6);
        world.TensionLevel = 50;

        // Raising the tension from 50 to 101 crosses 100 inside the setter.
        world.TensionLevel = 101;

        // The world war's own action takes the tension down by 100.
        Assert.Equal(0, world.TensionLevel);
        var worldWar = Assert.Single(world.Wars, w => w.Type == RalraZo.Wars.WarType.Global);
        Assert.True(worldWar.IsActive);
        // World wars are numbered from 1.
        Assert.Equal(1, world.WorldWarNumber);
    }

    [Fact]
    public void CountriesUnderTwoAreaOrFiftyPeopleAreAbsorbed()
    {
        var world = TestWorlds.Random(7);
        var tiny = world.Countries[10];
        var empty = world.Countries[20];
        // An area of 1 is below the limit of 2.
        tiny.Territory.Area = 1;
        // All but 10 people are removed, below the limit of 50.
        empty.Population.Remove(empty.Population.Amount - 10);
        var areaBefore = world.GetWorldArea();

        world.AdvanceDay();

        Assert.DoesNotContain(tiny, world.Countries);
        Assert.DoesNotContain(empty, world.Countries);
        // Two of the 100 countries are gone.
        Assert.Equal(98, world.Countries.Count);
        // Total area is unchanged, so the absorbed land stays with the remaining countries.
        Assert.Equal(areaBefore, world.GetWorldArea(), 3);
    }
}
