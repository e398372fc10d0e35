/*
 * Defines an event action that adds Amount to the WarLevel of the country whose ID is TargetID in
 * the shared world, and ignores IDs with no country. The description prints the localized
 * war-level label with the signed amount, so 1 shows as +1 and -1 as -1.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using RalraZo.Countries;
using Century.Library.Constants;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class WarLevelAction : EventAction
{
    [JsonConstructor]
    public WarLevelAction(ActionTarget target, int? targetID,
        double amount, ActionType actionType) : base(target, targetID, amount, actionType)
    {
    }

    public WarLevelAction(double amount, int targetId)
    {
        Target = ActionTarget.Country;
        Amount = amount;
        TargetID = targetId;
        ActionType = ActionType.WarLevel;
    }

    public override string Description()
    {
        string pre = Amount > 0 ? "+" : "";
        return $"{Localization.GetText("war_level")} {pre}{Amount}";
    }

    public override void Invoke()
    {
        ICountry? country = Constants.Constants.World.GetCountryById(TargetID.Value);
        if (country != null) country.WarLevel += Amount;
    }
}
