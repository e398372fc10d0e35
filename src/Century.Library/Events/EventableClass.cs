/*
 * Gives derived game objects a date, a bounded newest-first history of the game events they have
 * received, and a list of the IDs of events they triggered. The parameterless and date
 * constructors attach onGameEvent to the shared game event handler, and they remove it first so it
 * is not attached twice. The JSON constructor only restores the saved lists and date and does not
 * subscribe.
 */
using RalraZo.Events;
using static RalraZo.Globals;
using RalraZo.Logging;
using System.Text.Json.Serialization;

namespace Century.Library.Events;

public class EventableClass : LoggableClass
{
    public List<GameEventArgs> PreviousEvents { get; set; }
    public List<int> TriggeredEventIds { get; set; }

    public DateTime Date { get; set; }

    public EventableClass()
    {
        PreviousEvents = [];
        TriggeredEventIds = [];
        GameEvent.GameEventObject.GameEventHandler -= onGameEvent;
        GameEvent.GameEventObject.GameEventHandler += onGameEvent;
    }

    [JsonConstructor]
    protected EventableClass(List<GameEventArgs> previousEvents, List<int> triggeredEventIds,
        DateTime date)
    {
        PreviousEvents = previousEvents;
        TriggeredEventIds = triggeredEventIds;
        Date = date;
    }

    public EventableClass(DateTime date)
    {
        Date = date;
        PreviousEvents = [];
        TriggeredEventIds = [];
        GameEvent.GameEventObject.GameEventHandler -= onGameEvent;
        GameEvent.GameEventObject.GameEventHandler += onGameEvent;
    }

    public void TriggerEvent(GameEventArgs gameEventArgs)
    {
        // An event without a date takes this object's date before it is raised and its ID is
        // recorded.
        gameEventArgs.Date ??= Date;
        GameEvent.TriggerEvent(gameEventArgs.Id, gameEventArgs.Type, gameEventArgs.Date, gameEventArgs.Title,
            gameEventArgs.Message, gameEventArgs.ImageName, gameEventArgs.CountryIDs, this, gameEventArgs.Options,
            gameEventArgs.EventAction, gameEventArgs.EventActions);

        TriggeredEventIds.Add(gameEventArgs.Id);
    }

    protected void onGameEvent(object? obj, GameEventArgs e)
    {
        e.Date ??= Date;
        // The newest event goes to the front, so once the count exceeds MaxStoredEvents, removing
        // the last element drops the oldest.
        PreviousEvents.Insert(0, e);

        if (PreviousEvents.Count > MaxStoredEvents)
            PreviousEvents.RemoveAt(PreviousEvents.Count - 1);
    }
}
