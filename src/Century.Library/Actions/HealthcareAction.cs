/*
 * Defines an event action that adds Amount to the HealthcareLevel of the country whose ID is
 * TargetID, and does nothing when no country matches. Its description shows the change as a signed
 * percentage, so an Amount of 5 reads as +5%.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using RalraZo.Countries;
using Century.Library.Constants;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class HealthcareAction : EventAction
{
    [JsonConstructor]
    public HealthcareAction(ActionTarget target, int? targetID,
        double amount, ActionType actionType) : base(target, targetID, amount, actionType)
    {
    }

    public HealthcareAction(double amount, int targetId)
    {
        Target = ActionTarget.Country;
        Amount = amount;
        TargetID = targetId;
        ActionType = ActionType.Healthcare;
    }

    public override string Description()
    {
        // A negative Amount prints its own minus sign, so only positives need a prefix.
        string pre = Amount > 0 ? "+" : "";
        return $"{Localization.GetText("healthcare")} {pre}{Amount}%";
    }

    public override void Invoke()
    {
        ICountry? country = Constants.Constants.World.GetCountryById(TargetID.Value);
        if (country != null) country.HealthcareLevel += Amount;
    }
}
