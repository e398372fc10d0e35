using System.Text.Json.Serialization;
using RalraZo.Actions;
using Century.Library.SaveAndLoad;
using RalraZo.Events;

namespace Century.Library.Events;

public class GameEventArgs : EventArgs
{
    private static int globalEventID = 10000;
    public int Id { get; set; }

    public string Title { get; set; }
    public string Message { get; set; }

    public EventType Type { get; set; }

    public DateTime? Date { get; set; }
    public string ImageName { get; set; }

    /// <summary>
    /// The JSON name is fixed, so renaming the property does not break saves.
    /// </summary>
    [JsonPropertyName("CountryIDs")] public List<int> CountryIDs { get; private set; }

    /// <summary>
    /// Options and EventAction are delegates or objects not saved, so they are null after loading;
    /// only EventActions survive serialisation.
    /// </summary>
    [JsonIgnore] public List<EventOption> Options { get; set; }

    [JsonIgnore] public Action? EventAction { get; set; }

    [JsonConverter(typeof(EventActionListConverter))]
    public List<EventAction> EventActions { get; set; }

    public GameEventArgs()
    {
    }

    /// <summary> GameEventArgs Constructor which auto generates Id</summary>
    public GameEventArgs(EventType eventType, DateTime? date,
        string title, string message,
        string imageName, IEnumerable<int> countryIDs,
        List<EventOption>? options = null,
        Action? eventAction = null,
        List<EventAction>? eventActions = null) : this(Interlocked.Increment(ref globalEventID),
        eventType, date, title, message, imageName, countryIDs, options, eventAction, eventActions)
    {
    }

    /// <summary> GameEventArgs Constructor</summary>
    public GameEventArgs(int id, EventType eventType, DateTime? date,
        string title, string message,
        string imageName, IEnumerable<int> countryIDs,
        List<EventOption>? options = null,
        Action? eventAction = null,
        List<EventAction>? eventActions = null)
    {
        Id = id;
        Message = message;
        Type = eventType;
        Date = date;
        ImageName = imageName;
        Title = title;
        // A copy of the ids is taken, so later changes to the caller's sequence do not alter the
        // event.
        CountryIDs = countryIDs.ToList();
        Options = options;
        EventAction = eventAction;
        EventActions = eventActions;
    }

    /// <summary>
    /// Used on load; options and the inline action are not restored.
    /// </summary>
    [JsonConstructor]
    public GameEventArgs(int id, EventType type, DateTime? date,
        string title, string message, string imageName,
        List<int> countryIDs, List<EventAction>? eventActions)
    {
        Id = id;
        Type = type;
        Date = date;
        Title = title;
        Message = message;
        ImageName = imageName;
        CountryIDs = countryIDs;
        EventActions = eventActions;
    }
}
