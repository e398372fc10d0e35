/*
 * Runs a seeded random world for five years and checks that every raised event reads as finished
 * English, that a world war, a declaration and a peace all come up, and that the world keeps only
 * its hundred newest events. A second test checks the date stamp on log lines.
 */
using Century.Library.Events;
using RalraZo.Logging;
using Xunit;

namespace Century.Tests;

public class EventTests
{
    [Fact]
    public void EventsAndTheirActionsReadAsEnglishTextAndTheWorldKeepsTheLastHundred()
    {
        var world = TestWorlds.Random(21);
        var before = world.PreviousEvents.Count;
        var events = TestWorlds.Events(() =>
        {
            for (var day = 0; day < 5 * 365; day++)
            {
                // Tension above 100 in the fifth year brings on the first world war asserted
                // below.
                if (day == 4 * 365) world.TensionLevel = 101;
                world.AdvanceDay();
            }
        });

        Assert.All(events, e =>
        {
            Assert.False(string.IsNullOrWhiteSpace(e.Title));
            Assert.DoesNotMatch(@"_title|_message|\{", e.Title + e.Message);
            Assert.All(e.EventActions ?? [], action => Assert.Matches(@"^[A-Z][a-z]+( [a-z]+)* [-+]?[\d.$,M%]", action.Description()));
        });
        Assert.Contains(events, e => e.Title == "World war" && e.Message.Contains("World War 1"));
        Assert.Contains(events, e => e.Title == "War declared");
        Assert.Contains(events, e => e.Title == "Peace treaty signed");

        Assert.Equal(Math.Min(100, before + events.Count), world.PreviousEvents.Count);
        // The newest event sits at index 0 of PreviousEvents.
        Assert.Equal(events[^1].Id, world.PreviousEvents[0].Id);
    }

    [Fact]
    public void LogLinesCarryTheWorldDate()
    {
        var world = TestWorlds.Random(22);
        var lines = new List<LogEventArgs>();
        EventHandler<LogEventArgs> log = (_, e) => lines.Add(e);
        LogEvent.LogEventObject.LogEventHandler += log;
        try
        {
            world.AdvanceDay();
        }
        finally
        {
            // Removed in finally so that the static handler stops collecting for later tests.
            LogEvent.LogEventObject.LogEventHandler -= log;
        }

        Assert.Contains(lines, l => l.LogLevel == LogLevel.Info && l.Message == "1910-01-02 End World advance day");
    }
}
