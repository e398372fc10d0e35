/*
 * Defines an event action aimed at the whole world rather than one country: invoking it adds
 * Amount to the shared world's TensionLevel. The convenience constructor sets no target ID. The
 * description shows the signed change.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using Century.Library.Constants;
using Century.Library.Events;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class WorldTensionAction : EventAction
{
    [JsonConstructor]
    public WorldTensionAction(ActionTarget target, int? targetID,
        double amount, ActionType actionType) : base(target, targetID, amount, actionType)
    {
    }

    public WorldTensionAction(double amount)
    {
        Target = ActionTarget.World;
        Amount = amount;
        ActionType = ActionType.WorldTension;
    }

    public override string Description()
    {
        string pre = Amount > 0 ? "+" : "";
        return $"{Localization.GetText("world_tension")} {pre}{Amount}";
    }

    public override void Invoke()
    {
        // Constants.World must be assigned before this runs.
        Constants.Constants.World.TensionLevel += Amount;
    }
}
