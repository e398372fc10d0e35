/*
 * Defines an event action that adds Amount directly to the Money of the country found by TargetID,
 * and skips an unknown ID. Unlike the education action this is a plain balance change. The
 * description formats the amount through the money formatter, with a plus sign when it is
 * positive.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using RalraZo.Countries;
using RalraZo.Tools;
using Century.Library.Constants;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class MoneyAction : EventAction
{
    [JsonConstructor]
    public MoneyAction(ActionTarget target, int? targetID,
        double amount, ActionType actionType) : base(target, targetID, amount, actionType)
    {
    }

    public MoneyAction(double amount, int targetId)
    {
        Target = ActionTarget.Country;
        Amount = amount;
        TargetID = targetId;
        ActionType = ActionType.Money;
    }

    public override string Description()
    {
        string pre = Amount > 0 ? "+" : "";
        return Localization.GetText("money") + " " + pre + Strings.UserFriendlyMoney(Amount);
    }

    public override void Invoke()
    {
        ICountry? country = Constants.Constants.World.GetCountryById(TargetID.Value);
        if (country != null) country.Money += Amount;
    }
}
