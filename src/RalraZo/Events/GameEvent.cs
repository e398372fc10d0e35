/*
 * Gives the game one shared event source. TriggerEvent packs the event data into GameEventArgs,
 * raises GameEventHandler on the lazily created shared instance, and then runs any supplied
 * actions itself.
 */
using Century.Library.Events;
using RalraZo.Actions;
using System;
using System.Collections.Generic;

namespace RalraZo.Events
{
public class GameEvent
{
    private static GameEvent gameEvent;
    /// <summary>
    /// Handlers must subscribe on this instance. Instances made with the public constructor are
    /// never raised by TriggerEvent.
    /// </summary>
    public static GameEvent GameEventObject => gameEvent ??= new GameEvent();
    public event EventHandler<GameEventArgs> GameEventHandler;
    public GameEvent()
    {
    }
    public static void TriggerEvent(EventType eventType, DateTime? date, string title, string message, string imageName, IEnumerable<int> countryIDs, object sender, List<EventOption> options = null, Action eventAction = null, List<EventAction> eventActions = null)
    {
        GameEventArgs args = new(eventType, date, title, message, imageName, countryIDs, options, eventAction, eventActions);
        // Handlers run synchronously before the actions below. With no subscribers, the actions
        // still run.
        GameEventObject.GameEventHandler?.Invoke(sender, args);
        if (eventAction != null)
        {
            eventAction();
        }
        if (eventActions != null && eventActions.Count > 0)
        {
            // Actions run at trigger time in list order, whatever options the args hold.
            foreach (EventAction e in eventActions)
            {
                e.Invoke();
            }
        }
    }
    /// <summary>
    /// Same flow as the overload above, but the args also carry id.
    /// </summary>
    public static void TriggerEvent(int id, EventType eventType, DateTime? date, string title, string message, string imageName, IEnumerable<int> countryIDs, object sender, List<EventOption> options = null, Action eventAction = null, List<EventAction> eventActions = null)
    {
        GameEventArgs args = new(id, eventType, date, title, message, imageName, countryIDs, options, actions: eventActions);
        GameEventObject.GameEventHandler?.Invoke(sender, args);
        if (eventAction != null)
        {
            eventAction();
        }
        if (eventActions != null && eventActions.Count > 0)
        {
            foreach (EventAction e in eventActions)
            {
                e.Invoke();
            }
        }
    }
}
}
