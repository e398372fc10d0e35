/*
 * Defines an event action that raises or lowers the InfrastructureLevel of a country's territory
 * by Amount. It looks the country up by TargetID in the shared world and skips the change when
 * that country is absent. The description shows the change as a signed percentage.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using RalraZo.Countries;
using Century.Library.Constants;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class InfrastructureAction : EventAction
{
    [JsonConstructor]
    public InfrastructureAction(ActionTarget target, int? targetID,
        double amount, ActionType actionType) : base(target, targetID, amount, actionType)
    {
    }

    public InfrastructureAction(double amount, int targetId)
    {
        Target = ActionTarget.Country;
        Amount = amount;
        TargetID = targetId;
        ActionType = ActionType.Infrastructure;
    }

    public override string Description()
    {
        string pre = Amount > 0 ? "+" : "";
        return $"{Localization.GetText("infrastructure")} {pre}{Amount}%";
    }

    public override void Invoke()
    {
        ICountry? country = Constants.Constants.World.GetCountryById(TargetID.Value);
        // The change goes to the country's territory, not to a field on the country itself.
        if (country != null) country.Territory.InfrastructureLevel += Amount;
    }
}
