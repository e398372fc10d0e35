/*
 * Carries the data of one game event: ID, type, date, title, message, image name, affected country
 * IDs, and clickable options, a callback or a list of event actions. Constructors that take no ID
 * draw one from a static counter, while the ID-taking and JSON constructors keep the ID they are
 * given. Options and the callback are left out of JSON, so a loaded event keeps only its event
 * actions, which a custom converter reads and writes.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using Century.Library.SaveAndLoad;
using RalraZo.Events;

namespace Century.Library.Events;

public class GameEventArgs : EventArgs
{
    /// <summary>
    /// This counter is shared by all instances. Interlocked.Increment makes the first generated ID
    /// 10001 and keeps IDs distinct when constructors run on several threads.
    /// </summary>
    private static int globalEventID = 10000;
    public int Id { get; set; }

    public string Title { get; set; }
    public string Message { get; set; }

    public EventType Type { get; set; }

    public DateTime? Date { get; set; }
    public string ImageName { get; set; }

    /// <summary>
    /// The setter is private, so this list is assigned only in the constructors; the general
    /// constructor copies the incoming sequence into a new list.
    /// </summary>
    [JsonPropertyName("CountryIDs")] public List<int> CountryIDs { get; private set; }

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
        Action? action = null,
        List<EventAction>? actions = null) : this(Interlocked.Increment(ref globalEventID),
        eventType, date, title, message, imageName, countryIDs, options, action, actions)
    {
    }

    /// <summary> GameEventArgs Constructor with actions and no options, which auto generates Id</summary>
    public GameEventArgs(EventType type, DateTime? date, string title, string message, string imageName,
        IEnumerable<int> countryIDs, List<EventAction> eventActions)
        : this(type, date, title, message, imageName, countryIDs, actions: eventActions)
    {
    }

    /// <summary> GameEventArgs Constructor for a country joining a war, which auto generates Id</summary>
    public GameEventArgs(DateTime? date, string title, string description, string imageUrl,
        List<int> additionalParameters)
        : this(EventType.Joined_war, date, title, description, imageUrl, additionalParameters)
    {
    }

    /// <summary> GameEventArgs Constructor</summary>
    public GameEventArgs(int id, EventType eventType, DateTime? date,
        string title, string message,
        string imageName, IEnumerable<int> countryIDs,
        List<EventOption>? options = null,
        Action? action = null,
        List<EventAction>? actions = null)
    {
        Id = id;
        Message = message;
        Type = eventType;
        Date = date;
        ImageName = imageName;
        Title = title;
        // ToList throws on a null sequence, so countryIDs must not be null on this path.
        CountryIDs = countryIDs.ToList();
        Options = options;
        EventAction = action;
        EventActions = actions;
    }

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
        // Unlike the general constructor, this one stores the given list as is instead of copying
        // it.
        CountryIDs = countryIDs;
        EventActions = eventActions;
    }
}
