using Century.Library;
using Century.Library.Constants;
using Century.Library.Events;
using RalraZo;
using RalraZo.Countries;
using RalraZo.Events;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Century.Tests;

/// <summary>
/// Worlds made as a front end makes them: seeded, and set as Constants.World.
/// </summary>
public static class TestWorlds
{
    public static World Random(int seed = 1, int years = 20)
    {
        Globals.Rnd = new Random(seed);
        var world = new World("Test", new DateTime(1910, 1, 1), new DateTime(1910 + years, 1, 1));
        Constants.World = world;
        return world;
    }

    /// <summary>
    /// The events raised while the action runs.
    /// </summary>
    public static List<GameEventArgs> Events(Action action)
    {
        var events = new List<GameEventArgs>();
        EventHandler<GameEventArgs> handler = (_, e) => events.Add(e);
        GameEvent.GameEventObject.GameEventHandler += handler;
        try
        {
            action();
        }
        finally
        {
            GameEvent.GameEventObject.GameEventHandler -= handler;
        }
        return events;
    }

    /// <summary>
    /// The two most populous countries that are at war with no one.
    /// </summary>
    public static (ICountry, ICountry) TwoLargeCountriesAtPeace(World world)
    {
        var free = world.Countries.Where(c => !world.Wars.Any(w => w.IsInWar(c)))
            .OrderByDescending(c => c.Population.Amount).ToList();
        return (free[0], free[1]);
    }
}
