/*
 * Checks a country's economy by hand on seeded random worlds: one-time and adjusted investments,
 * equipment upkeep, building factories and military schools, and whether a day's real money change
 * matches the prediction. A second test checks that asking for the daily investment costs before
 * an education investment does not spend the education money twice.
 */
using RalraZo.Buildings;
using RalraZo.Equipments;
using RalraZo.Investments;
using RalraZo.Players;
using RalraZo.Populations.Attributes;
using Xunit;

namespace Century.Tests;

public class EconomyTests
{
    [Fact]
    public void InvestmentsFactoriesAndSchoolsBuiltByHandChangeTheCountry()
    {
        var world = TestWorlds.Random(71);
        var country = world.Countries.OrderByDescending(c => c.Population.Amount).First();
        country.PlayerType = PlayerType.Human;
        // Made human so that, as PlayTests shows, the AI leaves its investments alone during the
        // day advanced at the end.
        country.Money = 1000;

        var level = country.Territory.InfrastructureLevel;
        var money = country.Money;
        country.Investments.OneTimeInvestment(InvestmentType.Infrastructure, country, 0.5);
        Assert.True(country.Territory.InfrastructureLevel > level);
        Assert.True(country.Money < money);
        // Enough money pays for the level points that bring it to 100.
        country.Investments.OneTimeInvestment(InvestmentType.Infrastructure, country, 1e9);
        Assert.Equal(100, country.Territory.InfrastructureLevel, 6);

        var change = country.GetExpectedMoneyChange();
        country.ArmedForces.Tanks.Amount[0] += 1000000;
        // Each tank adds 10,000,000 / 1e12 / 365 to the daily costs, so 1,000,000 extra tanks
        // lower the expected change by 10 / 365, about 0.0274.
        Assert.Equal(change - 1000000 * (10000000d / 1000000000000 / 365), country.GetExpectedMoneyChange(), 4);
        country.Investments.AdjustInvestments(InvestmentType.HealthCare, 0.3);
        Assert.Equal(0.4, country.Investments.InvestmentAmounts[(int)InvestmentType.HealthCare], 6);
        Assert.True(country.GetExpectedMoneyChange() < change);

        var tanks = country.Factories.Amount[(int)EquipmentType.Tanks];
        Assert.Equal(2.0, country.Factories.Build(EquipmentType.Tanks, 2));
        Assert.Equal(tanks + 2, country.Factories.Amount[(int)EquipmentType.Tanks]);
        Assert.Throws<ArgumentOutOfRangeException>(() => country.Factories.Build((EquipmentType)7));

        Assert.Equal(1.0, country.MilitarySchools.Build(SchoolType.Navy));
        var sailors = country.Population.EmploymentRatio.Amount(country.Population.Amount)[(int)Employment.Values.Sailors];
        country.MilitarySchools.AdvanceDay(country.Population);
        var newSailors = country.Population.EmploymentRatio.Amount(country.Population.Amount)[(int)Employment.Values.Sailors];
        // The school moves about Amount[1] people into Sailors in one day; one either side allows
        // for rounding.
        Assert.InRange((long)newSailors - (long)sailors, (long)country.MilitarySchools.Amount[1] - 1, (long)country.MilitarySchools.Amount[1] + 1);

        var expected = country.GetExpectedMoneyChange();
        money = country.Money;
        world.AdvanceDay();
        // The tolerance is 1% of the expected change plus 1e-6, so it is never zero when the
        // expected change is zero.
        Assert.Equal(expected, country.Money - money, Math.Abs(expected) * 0.01 + 1e-6);
    }

    [Fact]
    public void EducationMoneyIsSpentOnceEvenWhenTheCostsAreAskedFirst()
    {
        var world = TestWorlds.Random(72);
        var country = world.Countries.OrderByDescending(c => c.Population.Amount).First();
        ulong Uneducated() => country.Population.EducationRatio.Amount(country.Population.Amount)[0];
        var uneducated = Uneducated();

        // Over 100 days, 0.00025 a day pays for 250 people, and the range below allows two either
        // side.
        for (var day = 0; day < 100; day++)
        {
            // The cost query runs before the investment on every day; if it spent the education
            // money as well, the drop in uneducated people would leave that range.
            country.Investments.GetRealDailyInvestmentCostsDouble(0.0025, country);
            country.Investments.OneTimeInvestment(InvestmentType.Education, country, 0.00025);
        }

        // 0.00025 a day pays for two and a half people at 0.0001 each.
        Assert.InRange(uneducated - Uneducated(), 248UL, 252UL);
    }
}
