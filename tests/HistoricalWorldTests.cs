/*
 * Checks the historical world: its 1900 start, the dated events, the scheduled wars and the 1914
 * chain that ends in the first world war, and how the terms event with id 1502 and two August 1914
 * declarations set the sides of that war. The long run to August 1914 is made only once, by the
 * HistoricalRun fixture, which IClassFixture shares across the class. The other tests generate
 * their own world with their own seed.
 */
using Century.Library.Constants;
using Century.Library.Events;
using Century.Library.Historical;
using RalraZo;
using RalraZo.Wars;
using Xunit;

namespace Century.Tests;

/// <summary>
/// One historical world, advanced from 1900 into the first days of the 1914 world war.
/// </summary>
public class HistoricalRun
{
    public HistoricalWorld World { get; }
    public List<GameEventArgs> Events { get; }

    public HistoricalRun()
    {
        // Seeded so that the run, and the events checked against it, come out the same every time.
        Globals.Rnd = new Random(1914);
        HistoricalWorld world = null;
        Events = TestWorlds.Events(() =>
        {
            world = HistoricalWorld.GenerateHistoricalWorld();
            Constants.World = world;
            while (world.Date < new DateTime(1914, 8, 10))
            {
                world.AdvanceDay();
            }
        });
        World = world;
    }
}

public class HistoricalWorldTests : IClassFixture<HistoricalRun>
{
    private readonly HistoricalRun _run;

    public HistoricalWorldTests(HistoricalRun run)
    {
        _run = run;
    }

    [Fact]
    public void TheHistoricalWorldStartsWithTheCountriesAndWarsOf1900()
    {
        Globals.Rnd = new Random(1900);
        var world = HistoricalWorld.GenerateHistoricalWorld();
        // This moves the shared Constants.World away from the fixture's world.
        Constants.World = world;

        Assert.True(world.Historical);
        Assert.Equal(new DateTime(1900, 1, 1), world.Date);
        Assert.Equal(58, world.Countries.Count);
        Assert.Contains(world.Countries, c => c.Name == "German Empire");
        Assert.All(world.Countries, c => Assert.Equal(60, c.Flag.GetLength(0)));
        Assert.Equal(["Second Boer War", "The Boxer Rebellion"], world.Wars.Where(w => w.IsActive).Select(w => w.Name));
        Assert.Equal(2, world.TensionLevel);
    }

    [Fact]
    public void TheTimelineBringsTheDatedEventsScheduledWarsAndThe1914WorldWar()
    {
        var world = _run.World;
        var events = _run.Events;

        // Queen Victoria's death, with its action on the British Empire.
        Assert.Contains(202, world.TriggeredEventIds);
        Assert.Contains(events, e => e.Title == "Queen Victoria dies" && e.EventActions.Count == 1);
        // A scheduled war.
        Assert.Contains(events, e => e.Message.Contains("Russo-Japanese War"));
        // The 1914 chain.
        Assert.Contains(events, e => e.Title == "Assassination of Archduke Franz Ferdinand");
        // Exactly one world war is active, and it is the first by number.
        var worldWar = Assert.Single(world.Wars, w => w.Type == WarType.World && w.IsActive);
        Assert.Equal(1, world.WorldWarNumber);
        Assert.True(worldWar.IsInWar(world.Countries.Single(c => c.Name == "Austria-Hungary")));
        Assert.True(worldWar.IsInWar(world.Countries.Single(c => c.Name == "German Empire")));
        Assert.True(worldWar.IsInWar(world.Countries.Single(c => c.Name == "British Empire")));
    }

    [Fact]
    public void SerbiaAcceptingTheTermsLeavesTheDefendersAndSerbiaAndMontenegroFightGermanyAsDefenders()
    {
        Globals.Rnd = new Random(1915);
        var world = HistoricalWorld.GenerateHistoricalWorld();
        Constants.World = world;

        // Id 34 is put on the defenders list by hand so that the accepted terms have something to
        // take off it.
        world.WorldWarDefenders.Add(34);
        HistoricalEvents.GetHistoricalEvents(new DateTime(1914, 7, 23)).Single(e => e.Id == 1502)
            .Options.Single(o => o.Description == "Accept the terms").OptionAction();
        Assert.DoesNotContain(34, world.WorldWarDefenders);

        var declarations = HistoricalEvents.GetHistoricalEvents(new DateTime(1914, 8, 6));
        // Running the two declarations directly, in this order, creates the single world war. Its
        // sides are checked in order: 5 alone attacking, and 34 then 48 defending, even though 34
        // left WorldWarDefenders above.
        declarations.Single(e => e.Id == 1523).EventAction();
        declarations.Single(e => e.Id == 1525).EventAction();

        var worldWar = Assert.Single(world.Wars, w => w.Type == WarType.World);
        Assert.Equal([5], worldWar.Attackers.Select(a => a.CountryId));
        Assert.Equal([34, 48], worldWar.Defenders.Select(d => d.CountryId));
    }
}
