/*
 * Spends a country's income on infrastructure, healthcare, welfare and education, using a
 * per-category fraction of income held in InvestmentAmounts. AdvanceDay passes each category's
 * share to OneTimeInvestment. OneTimeInvestment asks a private helper how much can be used before
 * the category is saturated, then applies the gain to the country's levels or asks its population
 * to move counts up a step. It deducts the money the helper reports as used. The welfare and
 * education helpers carry money between calls in two fields, so GetRealDailyInvestmentCostsDouble
 * saves and restores them to report costs without changing anything.
 */
#region

using RalraZo.Countries;
using RalraZo.Logging;
using RalraZo.Populations;
using RalraZo.Populations.Attributes;
using RalraZo.Tools;

#endregion

namespace RalraZo.Investments;

public class Investment
{
    /// <summary>
    /// Education money carried into the next EducationInvestment call; it is added to that call's
    /// amount and cleared there.
    /// </summary>
    private double _temporaryEducationInvestment;
    /// <summary>
    /// Welfare money carried into the next WelfareInvestment call. It holds the value of fractional
    /// people not yet moved and, while anyone can still move up, the unused part of the amount.
    /// </summary>
    private double _storedWelfare;
    public double[] InvestmentAmounts { get; set; }

    // investment percentages for realInvestments
    public Investment()
    {
        // One slot per InvestmentType, indexed by the enum's integer value, so the enum values
        // must run from 0 without gaps; each slot is a fraction of income.
        InvestmentAmounts = new double[Enum.GetNames(typeof(InvestmentType)).Length];
        InvestmentAmounts[(int) InvestmentType.Education] = Globals.InitialEducationInvestmentPercentage;
        InvestmentAmounts[(int) InvestmentType.HealthCare] = Globals.InitialHealthcareInvestmentPercentage;
        InvestmentAmounts[(int) InvestmentType.Infrastructure] = Globals.InitialInfrastructureInvestmentPercentage;
        InvestmentAmounts[(int) InvestmentType.Welfare] = Globals.InitialWelfareInvestmentPercentage;
    }

    public void AdvanceDay(double income, ICountry country)
    {
        // Example: income 1,000, an education fraction of 0.2 and military school daily costs of
        // 50 give an education investment of 200 + 25 = 225; other categories get only their
        // fraction times income.
        for (var i = 0; i < InvestmentAmounts.Length; i++)
            if (i == (int) InvestmentType.Education)
            {
                var schoolShare = country.MilitarySchools.GetDailyCosts() / 2;
                OneTimeInvestment((InvestmentType) i, country, InvestmentAmounts[i] * income + schoolShare);
            }
            else
            {
                OneTimeInvestment((InvestmentType) i, country, InvestmentAmounts[i] * income);
            }
    }

    public void AdjustInvestments(InvestmentType type, double percentage)
    {
        // An out-of-range result is only logged; the next line applies the change anyway, so a
        // fraction can leave 0..1.
        if (InvestmentAmounts[(int) type] + percentage > 1 ||
            InvestmentAmounts[(int) type] + percentage < 0)
            LogEvent.LogAnEvent(
                $"AdjustInvestment out of range. Got {InvestmentAmounts[(int) type]} + {percentage}",
                LogLevel.Error, this);
        InvestmentAmounts[(int) type] += percentage;
    }

    /// <summary>
    /// returns the daily (advance day) investment costs for country with actually changed values (to calc income)
    /// Array (4): Infrastructure, HealthCare, Welfare Education
    /// </summary>
    /// <param name="income"></param>
    /// <param name="country"></param>
    /// <returns></returns>
    public string[] GetRealDailyInvestmentCostsAndChange(double income, ICountry country)
    {
        var values = new string[InvestmentAmounts.Length];
        // The strings follow the double array's fixed positions (Infrastructure, HealthCare,
        // Welfare, Education), not the enum's values.
        var d = GetRealDailyInvestmentCostsDouble(income, country);
        values[0] = Strings.UserFriendlyMoney(d[0]);
        values[1] = Strings.UserFriendlyMoney(d[1]);
        values[2] = Strings.UserFriendlyMoney(d[2]);
        values[3] = Strings.UserFriendlyMoney(d[3]);
        return values;
    }

    /// <summary>
    ///  returns the daily (advance day) investment costs for country with actually changed values (to calc income)
    /// Array (4): Infrastructure, HealthCare, Welfare Education
    /// </summary>
    /// <param name="income"></param>
    /// <param name="country"></param>
    /// <returns></returns>
    public double[] GetRealDailyInvestmentCostsDouble(double income, ICountry country)
    {
        // Computes the costs without changing state: the amounts that WelfareInvestment and
        // EducationInvestment store are put back afterwards.
        var storedWelfare = _storedWelfare;
        var storedEducation = _temporaryEducationInvestment;
        var costs = new double[InvestmentAmounts.Length];
        // Only element 0, the money that would be used, is kept; level gains and people counts are
        // dropped, and nothing is written to the country.
        costs[0] = InfrastructureInvestment(InvestmentAmounts[(int) InvestmentType.Infrastructure] * income,
            country.Territory.InfrastructureLevel, country.Territory.Area)[0];
        costs[1] = HealthcareInvestment(InvestmentAmounts[(int) InvestmentType.HealthCare] * income,
            country.Population, country.HealthcareLevel)[0];
        costs[2] = WelfareInvestment(InvestmentAmounts[(int) InvestmentType.Welfare] * income, country.Population)[0];
        costs[3] = EducationInvestment(InvestmentAmounts[(int) InvestmentType.Education] * income, country.Population)[0];
        _storedWelfare = storedWelfare;
        _temporaryEducationInvestment = storedEducation;
        return costs;
    }

    private double[] HealthcareInvestment(double amount, Population population,
        double healthcarelevel)
    {
        var result = new double[2];
        // This is the number of people not yet covered, each costing 0.001 per year charged per
        // day. Example: 1,000,000 people at level 90 leave 100,000 uncovered, capping the spend
        // near 0.274. Spending 0.137 covers about 50,000 people and raises the level by about 5
        // points.
        var neededHealthLevel = (100 - healthcarelevel) / 100 * population.Amount;
        const double price1Percentpop = 0.001 / 365;
        var realAmount = Math.Min(amount, neededHealthLevel * price1Percentpop);
        var levelGained = realAmount / price1Percentpop / population.Amount * 100;
        result[0] = realAmount;
        result[1] = levelGained;
        return result;
    }

    private double[] InfrastructureInvestment(double amount, double infrastructureLevel,
        double area)
    {
        var result = new double[2];
        // The spend is capped at 0.001 per unit of area times the missing share of the level.
        // Example: area 10,000 at level 60 caps it at 4, and spending 2 adds 2 / 0.001 / 10,000 *
        // 100 = 20 points.
        var realAmount =
            Math.Min(area * ((100 - infrastructureLevel) / 100) * 0.001, amount);
        var levelGained = realAmount / 0.001 / area * 100;
        result[0] = realAmount;
        result[1] = levelGained;
        return result;
    }

    private double[] WelfareInvestment(double amount, Population population)
    {
        var result = new double[3];
        //use and reset stored welfare investment
        var available = amount + _storedWelfare;

        // # poor = c.Amount * c.PopulationRatio.Poor
        // Costs = # poor * 0.0001 / 2
        const double coefficientPoor = 0.0001 / 2;
        // Amount returns headcounts per social class, index 0 poor and 1 middle. Moving one poor
        // person to middle costs 0.00005; moving one middle person to rich costs 0.0005.
        var poorAmount = population.SocialClassRatio.Amount(population.Amount)[0];
        var poorCosts = poorAmount * coefficientPoor;

        // # Middle = c.Amount * c.PopulationRatio.Middle
        // Costs = #Middle*0.0005
        const double coefficientMiddle = 0.0005;
        var middleAmount = population.SocialClassRatio.Amount(population.Amount)[1];
        var middleCosts = middleAmount * coefficientMiddle;

        // overall welfare costs to achive 100% rich in all social classes
        var overallwelfarecosts = poorCosts + middleCosts;

        var realAmount = Math.Min(available, overallwelfarecosts);

        result[0] = realAmount - _storedWelfare;
        // calc costs Poor
        result[1] = Math.Min((double) poorCosts / coefficientPoor, realAmount / coefficientPoor);
        // This equals realAmount minus the money spent on poor people, so poor-to-middle moves are
        // funded first and middle-to-rich moves get only what is left.
        var amountleft = result[0] - result[1] * coefficientPoor + _storedWelfare;
        // calc costs Middle
        result[2] = Math.Min(amountleft / coefficientMiddle, middleCosts / coefficientMiddle);

        // store the rest
        _storedWelfare = (result[1] - (ulong) result[1]) * coefficientPoor;
        _storedWelfare += (result[2] - (ulong) result[2]) * coefficientMiddle;
        result[1] = (ulong) result[1];
        result[2] = (ulong) result[2];

        // We save the excess amount while not all citizens are rich
        if (poorAmount - result[1] > 0 ||
            middleAmount - result[2] > 0)
        {
            // While anyone can still move up, the unused rest of the amount is stored and the
            // whole amount is reported as used, so the country pays it in full. Once no one is
            // left to move, only the used part is charged.
            _storedWelfare += amount - result[0];
            result[0] = amount;
        }

        return result;
    }

    private double[] EducationInvestment(double amount, Population population)
    {
        var result = new double[6];
        //use and reset stored education investment
        var available = amount + _temporaryEducationInvestment;
        // The field is cleared before spending so carried money is used once; what remains at the
        // end goes back only if someone can still move up.
        _temporaryEducationInvestment = 0;

        // # noedu = c.Amount * c.PopulationRatio.EducationRatio.Amount(c.Amount)[0] 
        // Costs = # noedu * 0.0001
        var costNoEducation = population.EducationRatio.Amount(population.Amount)[0];
        // costNoEducation holds the headcount at level 0. Each step up costs twice the one before:
        // 0.0001, 0.0002, 0.0004, 0.0008, 0.0016 per person. Example: 0.05 available and 300
        // uneducated people move all 300 for 0.03, leaving 0.02 for the next step.
        var newEduLevel1 = Math.Min(costNoEducation,
            (ulong) (available / 0.0001));
        result[1] = newEduLevel1;
        available -= newEduLevel1 * 0.0001;

        // Later steps get only what earlier steps leave, and every step counts people from the
        // ratios as they stand before this call's moves are applied.
        if (available > 0)
        {
            var costNoFirst = population.EducationRatio.Amount(population.Amount)[1];
            var newEduLevel2 = Math.Min(costNoFirst,
                (ulong) (available / 0.0002));
            result[2] = newEduLevel2;
            available -= newEduLevel2 * 0.0002;
        }

        if (available > 0)
        {
            var costNoSecond = population.EducationRatio.Amount(population.Amount)[2];
            var newEduLevel3 = Math.Min(costNoSecond,
                (ulong) (available / 0.0004));
            result[3] = newEduLevel3;
            available -= newEduLevel3 * 0.0004;
        }

        if (available > 0)
        {
            var costNoGraduate = population.EducationRatio.Amount(population.Amount)[3];
            var newEduLevel4 = Math.Min(costNoGraduate,
                (ulong) (available / 0.0008));
            result[4] = newEduLevel4;
            available -= newEduLevel4 * 0.0008;
        }

        if (available > 0)
        {
            var costNoPostGraduate =
                population.EducationRatio.Amount(population.Amount)[4];
            var newEduLevel5 = Math.Min(costNoPostGraduate,
                (ulong) (available / 0.0016));
            result[5] = newEduLevel5;
            available -= newEduLevel5 * 0.0016;
        }

        // We save the excess amount while not all citizens are doctoral
        if (population.EducationRatio.Amount(population.Amount)[0] - result[1] > 0 ||
            population.EducationRatio.Amount(population.Amount)[1] - result[2] > 0 ||
            population.EducationRatio.Amount(population.Amount)[2] - result[3] > 0 ||
            population.EducationRatio.Amount(population.Amount)[3] - result[4] > 0 ||
            population.EducationRatio.Amount(population.Amount)[4] - result[5] > 0)
        {
            // Leftover money is carried into the next call while any level still has people not
            // moved this call; available is zeroed so the full amount counts as used.
            _temporaryEducationInvestment += available;
            available = 0;
        }

        // Element 0 is the charge: the full amount when money was carried over, otherwise the
        // amount minus the unspendable remainder.
        result[0] = amount - available;
        return result;
    }

    public void OneTimeInvestment(InvestmentType type, ICountry country, double amount = 1.0)
    {
        if (amount == 0) return;
        if (amount < 0)
        {
            LogEvent.LogAnEvent($"One time investment amount must be > 0. Got {amount} of {type}",
                LogLevel.Error, this);
            return;
        }

        double realAmount = 0;

        switch (type)
        {
            case InvestmentType.Infrastructure:
                var infrastructure = InfrastructureInvestment(amount, country.Territory.InfrastructureLevel,
                    country.Territory.Area);
                realAmount = infrastructure[0];
                country.Territory.InfrastructureLevel += infrastructure[1];
                break;
            case InvestmentType.HealthCare:
                var healthcare = HealthcareInvestment(amount, country.Population,
                    country.HealthcareLevel);
                realAmount = healthcare[0];
                country.HealthcareLevel += healthcare[1];
                break;
            case InvestmentType.Welfare:
                var welfare = WelfareInvestment(amount, country.Population);
                realAmount = welfare[0];
                // welfare[1] people go from social class 0 to 1 and welfare[2] from 1 to 2; the
                // education case moves five counts each one level up.
                country.Population.Move((ulong) welfare[1], Population.Attribute.SocialClass, 0, 1);
                country.Population.Move((ulong) welfare[2], Population.Attribute.SocialClass, 1, 2);
                break;
            case InvestmentType.Education:
                var education = EducationInvestment(amount, country.Population);
                realAmount = education[0];
                country.Population.Move((ulong) education[1], Population.Attribute.Education, 0, 1);
                country.Population.Move((ulong) education[2], Population.Attribute.Education, 1, 2);
                country.Population.Move((ulong) education[3], Population.Attribute.Education, 2, 3);
                country.Population.Move((ulong) education[4], Population.Attribute.Education, 3, 4);
                country.Population.Move((ulong) education[5], Population.Attribute.Education, 4, 5);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }

        // Money falls only by the used amount, which for infrastructure and healthcare can be less
        // than requested as the level nears 100.
        country.Money -= realAmount;
    }
}
