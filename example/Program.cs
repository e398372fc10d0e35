// The front end's part: make a world, listen to it, advance it, then save, load and go on.
// Usage: dotnet run --project example -- random|historical DAYS [COUNTRY]
using Century.Library;
using Century.Library.Constants;
using Century.Library.Events;
using Century.Library.Historical;
using Century.Library.SaveAndLoad;
using Century.Library.Statistics;
using RalraZo.Events;
using RalraZo.Logging;
using RalraZo.Players;
using RalraZo.Tools;

// The mode must be random or historical and DAYS must parse as an int; anything else exits with
// code 2 before any world is made.
if (args.Length < 2 || (args[0] != "random" && args[0] != "historical") || !int.TryParse(args[1], out var days))
{
    Console.Error.WriteLine("usage: random|historical DAYS [COUNTRY]");
    return 2;
}

// Info-level lines are dropped, so only the other levels reach standard error.
LogEvent.LogEventObject.LogEventHandler += (_, e) =>
{
    if (e.LogLevel != LogLevel.Info) Console.Error.WriteLine($"{e.LogLevel}: {e.Message}");
};

var chosen = new List<EventOption>();
int? playerId = null;
// For an event that names the player's country and offers options, the first option is always
// taken; without a COUNTRY argument playerId stays null and nothing is chosen.
GameEvent.GameEventObject.GameEventHandler += (_, e) =>
{
    Console.WriteLine($"{e.Date:yyyy-MM-dd} [{e.Type}] {e.Title}: {e.Message}");
    foreach (var action in e.EventActions ?? []) Console.WriteLine($"    {action.Description()}");
    if (playerId is { } id && e.CountryIDs.Contains(id) && e.Options is { Count: > 0 })
    {
        foreach (var option in e.Options) Console.WriteLine($"    option: {option.Description}");
        Console.WriteLine($"    chosen: {e.Options[0].Description}");
        chosen.Add(e.Options[0]);
    }
};

World world = args[0] == "random"
    ? new World("Random", new DateTime(1910, 1, 1), new DateTime(1930, 1, 1))
    : HistoricalWorld.GenerateHistoricalWorld();
// Set before any day advances, and set again to the loaded copy before that copy advances.
Constants.World = world;

if (args.Length > 2)
{
    // The name must match exactly; an unknown name exits with code 2.
    var player = world.Countries.FirstOrDefault(c => c.Name == args[2]);
    if (player == null)
    {
        Console.Error.WriteLine($"no country named {args[2]}");
        return 2;
    }
    player.PlayerType = PlayerType.Human;
    playerId = player.Id;
}

// Stops early as soon as AdvanceDay returns false.
for (var day = 0; day < days && world.AdvanceDay(); day++)
{
    // The player answers the day's questions once the day is over.
    foreach (var option in chosen) option.OptionAction();
    // Cleared so that each chosen option runs only once.
    chosen.Clear();
}

Console.WriteLine($"Date: {world.Date:yyyy-MM-dd}");
Console.WriteLine($"Countries: {world.Countries.Count}");
Console.WriteLine($"Active wars: {string.Join(", ", world.Wars.Where(w => w.IsActive).Select(w => w.Name))}");
Console.WriteLine($"Top five: {string.Join(", ", Ranking.CalculateRanking(world.Countries).Take(5))}");
Console.WriteLine($"Population: {Strings.UserFriendlyPopulation(world.GetWorldPopulation())}, area: {world.GetWorldArea().UserFriendlyArea()}, money: {world.GetWorldMoney().UserFriendlyMoney()}");

// The save path is built from the world name in the temp folder, so each run of the same world
// overwrites the last save.
var file = Path.Combine(Path.GetTempPath(), $"century-{world.Name}.json");
File.WriteAllText(file, SaveLoad.SaveWorld(world));
var loaded = SaveLoad.LoadWorld(File.ReadAllText(file));
Constants.World = loaded;
// One more day shows that the loaded world can go on.
loaded.AdvanceDay();
Console.WriteLine($"Loaded from {file}: {loaded.Date:yyyy-MM-dd}, {loaded.Countries.Count} countries");
return 0;
