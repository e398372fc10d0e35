/*
 * Round-trips worlds through SaveLoad's text save and load, then checks that the copy matches the
 * original and can keep running. Each test seeds a world and sets it as Constants.World, then adds
 * wars, battles, tension or world-war lists. It passes the world to SaveAndLoad, which zeroes the
 * global war and country id counters before loading, so only the load itself can restore them.
 * SaveAndLoad then points Constants.World at the copy and compares names, dates, countries, wars,
 * statistics and past events. A third test sends a single battle through BattleConverter alone.
 */
using Century.Library;
using Century.Library.Constants;
using Century.Library.Historical;
using Century.Library.Implementations;
using Century.Library.SaveAndLoad;
using Century.Library.Wars;
using RalraZo;
using RalraZo.Battles;
using System.Text.Json;
using Xunit;

namespace Century.Tests;

public class SaveLoadTests
{
    [Fact]
    public void ARandomWorldWithWarsBattlesAndEventsComesBackAndAdvances()
    {
        var world = TestWorlds.Random(41);
        // A hundred days let past events and statistics history build up, so the checks in
        // SaveAndLoad compare real content, including at least one event with actions.
        for (var day = 0; day < 100; day++)
        {
            world.AdvanceDay();
        }
        // TwoLargeCountriesAtPeace skips countries already in a war, so the second call below
        // returns a different pair from this one.
        var (attacker, defender) = TestWorlds.TwoLargeCountriesAtPeace(world);
        var war = world.GenerateWar([attacker], [defender]);
        foreach (var type in new[] { BattleType.Land, BattleType.Sea, BattleType.Air })
        {
            // The three kinds are triggered in a fixed order, and the load must keep that order.
            war.TriggerBattle(type, world.Date, world.Countries);
        }
        // A war ended by surrender keeps its score of 100, and loading it applies no terms again.
        var (victor, defeated) = TestWorlds.TwoLargeCountriesAtPeace(world);
        world.GenerateWar([victor], [defeated]).WarScore = 100;
        // Set after the wars and kept under 100, since tension above 100 starts a world war in the
        // setter.
        world.TensionLevel = 42.5;

        var loaded = SaveAndLoad(world);

        // A random world must not come back as the historical kind, so the loader has to tell the
        // two kinds apart.
        Assert.IsNotType<HistoricalWorld>(loaded);
        Assert.Equal([BattleType.Land, BattleType.Sea, BattleType.Air], loaded.GetWarById(war.Id).Battles.Select(b => b.Type));
        Assert.Equal(42.5, loaded.TensionLevel);
        // True means the loaded world is still before its end date and ran a full day without
        // failing.
        Assert.True(loaded.AdvanceDay());
    }

    [Fact]
    public void AHistoricalWorldComesBackWithItsWorldWarListsAndAdvances()
    {
        // The historical world is not made through TestWorlds, so the seed and Constants.World are
        // set by hand in the same way.
        Globals.Rnd = new Random(42);
        var world = HistoricalWorld.GenerateHistoricalWorld();
        Constants.World = world;
        // The ids only need to come back in the same order on each list.
        world.WorldWarAttackers.AddRange([5, 6]);
        world.WorldWarDefenders.AddRange([2, 3]);
        world.AdvanceDay();

        // IsType both checks the kind and returns the typed world for the list checks.
        var loaded = Assert.IsType<HistoricalWorld>(SaveAndLoad(world));

        Assert.Equal([5, 6], loaded.WorldWarAttackers);
        Assert.Equal([2, 3], loaded.WorldWarDefenders);
        Assert.True(loaded.AdvanceDay());
    }

    [Fact]
    public void ABattleAloneGoesThroughItsConverter()
    {
        var world = TestWorlds.Random(43);
        var (attacker, defender) = TestWorlds.TwoLargeCountriesAtPeace(world);
        var war = world.GenerateWar([attacker], [defender]);
        war.TriggerBattle(BattleType.Sea, world.Date, world.Countries);
        // Only BattleConverter is registered, so Battle is read and written through it alone.
        var options = new JsonSerializerOptions { Converters = { new BattleConverter() } };

        var battle = JsonSerializer.Deserialize<Battle>(JsonSerializer.Serialize(war.Battles[0], options), options);

        // Comparing runtime types checks that the converter rebuilds the concrete battle kind, not
        // just the base type.
        Assert.Equal((war.Battles[0].GetType(), war.Battles[0].Name), (battle.GetType(), battle.Name));
        // A battle of no kind is refused, not read again by the same converter.
        Assert.Throws<NotSupportedException>(() => JsonSerializer.Deserialize<Battle>($"{{\"Type\":{(int)BattleType.Undefined}}}", options));
    }

    /// <summary>
    /// Saves and loads the world as the example does, and checks what both kinds keep.
    /// </summary>
    private static World SaveAndLoad(World world)
    {
        var text = SaveLoad.SaveWorld(world);
        var (warId, countryId) = (War.GetGlobalWarId(), Country.GetGlobalCountryId());
        // Zeroing the counters makes the checks after loading prove that the load restores them;
        // left alone, they would match anyway.
        War.SetGlobalWarId(0);
        Country.SetGlobalCountryId(0);

        var loaded = SaveLoad.LoadWorld(text);
        // Later AdvanceDay calls on the copy run against Constants.World, so it must point at the
        // loaded world.
        Constants.World = loaded;

        Assert.Equal(warId, War.GetGlobalWarId());
        Assert.Equal(countryId, Country.GetGlobalCountryId());
        Assert.Equal(world.Name, loaded.Name);
        Assert.Equal(world.Date, loaded.Date);
        Assert.Equal(world.EndDate, loaded.EndDate);
        Assert.Equal(world.TensionLevel, loaded.TensionLevel);
        Assert.Equal(world.WorldWarNumber, loaded.WorldWarNumber);
        Assert.Equal(world.Countries.Select(c => (c.Id, c.Name, c.Population.Amount, c.Territory.Area, c.Money)),
            loaded.Countries.Select(c => (c.Id, c.Name, c.Population.Amount, c.Territory.Area, c.Money)));
        // Flags are 60 by 30 cells; one cell is sampled per country.
        Assert.Equal(world.Countries.Select(c => c.Flag[3, 3]), loaded.Countries.Select(c => c.Flag[3, 3]));
        Assert.Equal(world.Wars.Select(w => (w.Id, w.Name, w.IsActive, w.WarScore, w.Battles.Count, w.Attackers.Count, w.Defenders.Count)),
            loaded.Wars.Select(w => (w.Id, w.Name, w.IsActive, w.WarScore, w.Battles.Count, w.Attackers.Count, w.Defenders.Count)));
        Assert.Equal(world.Statistics.History.Select(r => r.Values.Count), loaded.Statistics.History.Select(r => r.Values.Count));
        // The null-conditional count lets events without actions compare as null on both sides.
        Assert.Equal(world.PreviousEvents.Select(e => (e.Id, e.Title, e.EventActions?.Count)),
            loaded.PreviousEvents.Select(e => (e.Id, e.Title, e.EventActions?.Count)));
        // Guards against passing only because no event had actions to save.
        Assert.Contains(loaded.PreviousEvents, e => e.EventActions?.Count > 0);
        return loaded;
    }
}
