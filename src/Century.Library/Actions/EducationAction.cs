/*
 * Defines an event action that looks up the country with ID TargetID in the shared world and
 * passes Amount to that country's investments as a one-time education investment. Description
 * builds a localized label, adds a plus sign for positive amounts and formats the amount as money.
 */
using System.Text.Json.Serialization;
using RalraZo.Actions;
using RalraZo.Countries;
using RalraZo.Investments;
using RalraZo.Tools;
using Century.Library.Constants;
using static RalraZo.Globals;

namespace Century.Library.Actions;

public class EducationAction : EventAction
{
    [JsonConstructor]
    public EducationAction(ActionTarget target, int? targetID,
        double amount, ActionType actionType) : base(target, targetID, amount, actionType)
    {
    }

    public EducationAction(double amount, int targetId)
    {
        Target = ActionTarget.Country;
        Amount = amount;
        TargetID = targetId;
        ActionType = ActionType.Education;
    }

    public override string Description()
    {
        // Zero gets no prefix, and negative amounts already print their own minus sign.
        string pre = Amount > 0 ? "+" : "";
        return $"{Localization.GetText("education")} {Localization.GetText("one_time_investment")} {pre}{Strings.UserFriendlyMoney(Amount)}";
    }

    public override void Invoke()
    {
        // If no country has this ID, the null-conditional call below leaves everything unchanged.
        ICountry? country = Constants.Constants.World.GetCountryById(TargetID.Value);
        country?.Investments.OneTimeInvestment(InvestmentType.Education, country, Amount);
    }
}
