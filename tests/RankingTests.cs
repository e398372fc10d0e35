/*
 * Checks Ranking: for each score type the names come back best first by that score, and the
 * history table fills in zeros for a country that joins late or drops out, so every row keeps one
 * value per update.
 */
using Century.Library.Implementations;
using Century.Library.Statistics;
using RalraZo.Countries;
using RalraZo.Stats;
using Xunit;

namespace Century.Tests;

public class RankingTests
{
    [Theory]
    [InlineData(ScoreType.Population)]
    [InlineData(ScoreType.Area)]
    [InlineData(ScoreType.Money)]
    [InlineData(ScoreType.Infrastructure)]
    [InlineData(ScoreType.Medicine)]
    [InlineData(ScoreType.Infamy)]
    [InlineData(ScoreType.WarLevel)]
    public void EachScoreTypeOrdersTheCountriesAsItsMethodSays(ScoreType type)
    {
        var world = TestWorlds.Random(51);
        foreach (var country in world.Countries)
        {
            // War levels are set at random so that the war-level ranking has values to order.
            country.WarLevel = RalraZo.Globals.Rnd.Next(0, 100);
        }
        // Infamy and war level are negated so that, as for the other types, a better country has a
        // larger value.
        Func<ICountry, double> value = type switch
        {
            ScoreType.Population => c => c.Population.Amount,
            ScoreType.Area => c => c.Territory.Area,
            ScoreType.Money => c => c.Money,
            ScoreType.Infrastructure => c => c.Territory.InfrastructureLevel,
            ScoreType.Medicine => c => c.HealthcareLevel,
            // Less is better.
            ScoreType.Infamy => c => -c.Infamy,
            _ => c => -c.WarLevel,
        };

        var values = Ranking.CalculateRanking(world.Countries, type)
            .Select(name => value(world.Countries.Single(c => c.Name == name))).ToList();

        // Values taken in ranking order must never increase; ties pass.
        Assert.Equal(values.OrderByDescending(v => v), values);
    }

    [Fact]
    public void TheRankingHistoryPadsALateCountryAndAGoneOne()
    {
        var world = TestWorlds.Random(52);
        var ranking = new Ranking();
        var countries = world.Countries.Take(5).ToList();
        ranking.UpdateRankingTable(countries);
        // Two updates with five countries, then one with a country swapped for a new one, give
        // three values per row and six rows.
        ranking.UpdateRankingTable(countries);
        var late = new Country(world.GetNameList(), world.Date);
        var gone = countries[0];
        countries.Remove(gone);
        countries.Add(late);

        ranking.UpdateRankingTable(countries);

        var lateHistory = ranking.History.Single(r => r.Name == late.Name).Values;
        // The late country has 0 for the two updates before it existed, and the gone country gets
        // 0 for the update after it left.
        Assert.Equal([0, 0], lateHistory.Take(2));
        Assert.InRange(lateHistory[2], 2, 6);
        Assert.Equal(0, ranking.History.Single(r => r.Name == gone.Name).Values[2]);
        Assert.Equal(6, ranking.History.Count);
        Assert.All(ranking.History, r => Assert.Equal(3, r.Values.Count));
    }
}
