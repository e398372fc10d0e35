/*
 * Pairs a description string with an Action delegate; both must be set when the object is created.
 */
namespace RalraZo.Events
{
    public class EventOption
    {
        public required string Description { get; set; }
        public required Action OptionAction { get; set; }
    }

}
