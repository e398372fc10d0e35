using System.Text.Json.Serialization;
using System.ComponentModel;

namespace RalraZo.Actions
{
    /// <summary>
    /// Represents an event action that defines the way an event can influence a target.
    /// Contains both logic and identifying information.
    /// </summary>
    public abstract class EventAction
    {
        /// <summary>
        /// Gets the target of the action.
        /// </summary>
        public ActionTarget Target { get; set; }

        /// <summary>
        /// Gets the identifier of the country that the action will influence.
        /// </summary>
        public int? TargetID { get; set; }

        /// <summary>
        /// Gets the amount associated with the event action (can be positive or negative).
        /// </summary>
        public double Amount { get; set; }

        /// <summary>
        /// Gets the type of action.
        /// </summary>
        public ActionType ActionType { get; set; }

        /// <summary>
        /// Parameterless constructor used by derived classes and during deserialization.
        /// </summary>
        protected EventAction() { }

        /// <summary>
        /// Initializes a new instance for JSON deserialization.
        /// </summary>
        /// <param name="target">The action target.</param>
        /// <param name="targetID">The nullable ID representing the target.</param>
        /// <param name="amount">The amount associated with the action.</param>
        /// <param name="actionType">The type of action.</param>
        [JsonConstructor]
        protected EventAction(ActionTarget target, int? targetID, double amount, ActionType actionType)
        {
            // Values are assigned exactly as they are given; no range or null check is applied
            // here.
            Target = target;
            TargetID = targetID;
            Amount = amount;
            ActionType = actionType;
        }

        /// <summary>
        /// To be invoked by the Event class, invokes the specified EventAction class to change the targeted value.
        /// </summary>
        public abstract void Invoke();

        /// <summary>
        /// To be invoked by the Event class, invokes the specified EventAction class to describe the actions.
        /// </summary>
        public abstract string Description();
    }

    /// <summary>
    /// Represents where the action is supposed to be applied. A county, a world parameter,
    /// of a territory (like the specific counties)?
    /// </summary>
    public enum ActionTarget
    {
        /// <summary>
        /// ActionTarget and TargetID are independent fields; nothing here ties a non-null TargetID
        /// to any particular target.
        /// </summary>
        Country,
        World,
        Player,
        Territory
    }

    /// <summary>
    /// Represents the individual specific actions.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// The lowercase first member is the default value of an uninitialised ActionType.
        /// </summary>
        none,
        WorldTension,
        WarLevel,
        Money,
        Infamy,
        Infrastructure,
        Healthcare,
        Education,
        /// <summary>
        /// A placeholder type for when something still has to be shown even though no value
        /// changes.
        /// </summary>
        WarDummy, // Used when there is no true action to perform, but the MP has still something to show
    }
}
