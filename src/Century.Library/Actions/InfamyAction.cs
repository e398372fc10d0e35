/*
 * Defines an event action that adds Amount, which may be negative, to the Infamy of the country
 * with ID TargetID in the shared world, and skips the change when no country has that ID. The
 * description prints the localized infamy label and the signed amount, such as +10 or -10.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using RalraZo.Countries;
using Century.Library.Constants;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class InfamyAction : EventAction
{
    [JsonConstructor]
    public InfamyAction(ActionTarget target, int? targetID,
        double amount, ActionType actionType) : base(target, targetID, amount, actionType)
    {
    }

    public InfamyAction(double amount, int targetId)
    {
        Target = ActionTarget.Country;
        Amount = amount;
        TargetID = targetId;
        ActionType = ActionType.Infamy;
    }

    public override string Description()
    {
        string pre = Amount > 0 ? "+" : "";
        return $"{Localization.GetText("infamy")} {pre}{Amount}";
    }

    public override void Invoke()
    {
        ICountry? country = Constants.Constants.World.GetCountryById(TargetID.Value);
        if (country != null) country.Infamy += Amount;
    }
}
