/*
 * Defines an event action that only carries a war name and the declaring country's ID, so a war
 * can be listed and described next to other actions; invoking it changes nothing. Its description
 * is the localized war label followed by the name.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using Century.Library.Constants;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class WarDummyAction : EventAction
{
    /// <summary>
    /// The JSON constructor takes warName so this property is restored on load.
    /// </summary>
    public string Warname { get; set; }

    [JsonConstructor]
    public WarDummyAction(ActionTarget target, int? targetID, double amount, ActionType actionType,
        string warName) : base(target, targetID, amount, actionType)
    {
        Warname = warName;
    }

    public WarDummyAction(string warName, int declarerId)
    {
        Target = ActionTarget.Country;
        TargetID = declarerId;
        Warname = warName;
        ActionType = ActionType.WarDummy;
    }

    public override string Description()
    {
        return Localization.GetText("war") + ": " + Warname;
    }

    public override void Invoke()
    {
        //Nothing to do, this is just a dummy action
    }
}
