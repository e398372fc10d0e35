/*
 * Runs a computer-controlled country's daily choices. AdvanceDay needs positive money, seeds the
 * investment shares once, and then calls ArmedForces when the country is at war or its military
 * share is under 10%. ArmedForces builds at most one military school and some factories per call,
 * subtracting what each Build returns from Money, with targets scaled by population. It then
 * removes schools and factories when the military share or the equipment stock is too high. The
 * two Has helpers compare equipment totals with population counts.
 */
using RalraZo;
using RalraZo.Buildings;
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Investments;
using System;
using System.Linq;

namespace Century.Library
{
public static class AI
{
    /// <summary>
    /// Called once per simulated day. With zero or negative money nothing happens, including the
    /// downsizing inside ArmedForces.
    /// </summary>
    public static void AdvanceDay(ICountry country, DateTime date)
    {
        if (country.Money > 0)
        {
            Invest(country);
            // The military share is a fraction of 1, so it is multiplied by 100 before each
            // comparison with a percentage.
            if (country.WarLevel > 0 || country.Population.EmploymentRatio.GetTotalMilitaryPercentage() * 100 < 10)
            {
                ArmedForces(country, date);
            }
        }
    }
    private static void Invest(ICountry country)
    {
        // Seeds the four initial shares only while the existing shares sum to about zero, so once
        // they sum to anything else this does nothing. The tolerance avoids an exact
        // floating-point test.
        if (Math.Abs(country.Investments.InvestmentAmounts.Sum()) < 0.0000000001)
        {
            country.Investments.AdjustInvestments(InvestmentType.Infrastructure, Globals.InitialInfrastructureInvestmentPercentage);
            country.Investments.AdjustInvestments(InvestmentType.HealthCare, Globals.InitialHealthcareInvestmentPercentage);
            country.Investments.AdjustInvestments(InvestmentType.Welfare, Globals.InitialWelfareInvestmentPercentage);
            country.Investments.AdjustInvestments(InvestmentType.Education, Globals.InitialEducationInvestmentPercentage);
        }
    }
    private static void ArmedForces(ICountry country, DateTime date)
    {
        // Building needs both positive money and a positive expected change, but the downsizing
        // after this block runs either way.
        if (country.Money > 0 && country.GetExpectedMoneyChange() > 0)
        {
            if (country.Population.EmploymentRatio.GetTotalMilitaryPercentage() * 100 < 10)
            {
                // The else-if chain adds at most one school per call, army first. Army targets
                // scale with population: with 50,000,000 people, army schools are added until
                // there are 5. The == 0 test allows the first school of a kind even when the
                // population quotient is below 1.
                if (country.MilitarySchools.Amount[0] == 0 || country.MilitarySchools.Amount[0] < country.Population.Amount / 10000000)
                {
                    country.Money -= country.MilitarySchools.Build(SchoolType.Army, 1);
                }
                else if (country.MilitarySchools.Amount[1] == 0 || country.MilitarySchools.Amount[1] < country.Population.Amount / 100000000)
                {
                    country.Money -= country.MilitarySchools.Build(SchoolType.Navy, 1);
                }
                else if (Constants.Constants.World.Date.Year >= Constants.Constants.PlaneActivationYear && (country.MilitarySchools.Amount[2] == 0 || country.MilitarySchools.Amount[2] < country.Population.Amount / 1000000000))
                {
                    country.Money -= country.MilitarySchools.Build(SchoolType.Airforce, 1);
                }
            }
            double[] manpowerToEquipmentRatio = country.ArmedForces.ManpowerToEquipmentRatio(country.Population);
            // An infantry factory needs either no infantry factory yet or a ratio strictly between
            // 0 and 0.5 at index 0. It also needs fewer guns than people and fewer factories than
            // one per 10,000,000 people.
            if ((country.Factories.Amount[0] == 0 || (manpowerToEquipmentRatio[0] < 0.5 && manpowerToEquipmentRatio[0] > 0))
                && !HasMoreThan1Gun1Person(country) && country.Factories.Amount[0] < country.Population.Amount / 10000000)
            {
                country.Money -= country.Factories.Build(EquipmentType.InfantryEquipment, 1);
            }
            else if (date.Year >= Constants.Constants.TankActivationYear && country.Population.Amount > 1000000 && !HasMoreThan1TankPerXSoldiers(country, 100))
            {
                if (country.Factories.Amount[1] == 0 || country.Factories.Amount[1] < country.Population.Amount / 100000000)
                    country.Money -= country.Factories.Build(EquipmentType.Tanks, 1);
            }
            // This runs on every call that passes the money test, whatever the year checked below.
            // It allows one fighter factory per 10,000,000 people and otherwise falls through to
            // bombers.
            if (country.Factories.Amount[(int)EquipmentType.Fighters] == 0 || country.Factories.Amount[(int)EquipmentType.Fighters] < country.Population.Amount / 10000000)
            {
                country.Money -= country.Factories.Build(EquipmentType.Fighters, 1);
            }
            else if (country.Factories.Amount[(int)EquipmentType.Bombers] == 0 || country.Factories.Amount[(int)EquipmentType.Bombers] < country.Population.Amount / 100000000)
            {
                country.Money -= country.Factories.Build(EquipmentType.Bombers, 1);
            }
            else if (country.Factories.Amount[(int)EquipmentType.Bombers] == 0 || country.Factories.Amount[(int)EquipmentType.Bombers] < country.Population.Amount / 1000000000)
            {
                country.Money -= country.Factories.Build(EquipmentType.Bombers, 1);
            }
            if (date.Year >= Constants.Constants.PlaneActivationYear)
            {

                // The first of these factories needs over 1,000,000 people; with 3,000,000 or fewer
                // the second is never reached.
                if (country.Population.Amount > 1000000 && (country.Factories.Amount[2] == 0 || country.Factories.Amount[2] < country.Population.Amount / 10000000))
                {
                    country.Money -= country.Factories.Build(EquipmentType.Fighters, 1);
                }
                else if (country.Population.Amount > 3000000)
                {
                    if (country.Factories.Amount[3] == 0 || country.Factories.Amount[3] < country.Population.Amount / 100000000)
                    {
                        country.Money -= country.Factories.Build(EquipmentType.Bombers, 1);
                    }
                }
            }
        }
        // Shrinking needs a military share above 50% and removes at most one school per call, army
        // first. A kind is cut when it has over 10 schools or exceeds its quota. With 5,000,000
        // people the army quota is 5.
        if (country.Population.EmploymentRatio.GetTotalMilitaryPercentage() * 100 > 50)
        {
            if (country.MilitarySchools.Amount[0] > 10 || country.MilitarySchools.Amount[0] > country.Population.Amount / 1000000)
            {
                country.MilitarySchools.Amount[0]--;
            }
            else if (country.MilitarySchools.Amount[1] > 10 || country.MilitarySchools.Amount[1] > country.Population.Amount / 10000000)
            {
                country.MilitarySchools.Amount[1]--;
            }
            else if (country.MilitarySchools.Amount[2] > 10 || country.MilitarySchools.Amount[2] > country.Population.Amount / 100000000)
            {
                country.MilitarySchools.Amount[2]--;
            }
        }
        // These checks leave at least one tank factory and at least two infantry factories.
        if (HasMoreThan1TankPerXSoldiers(country, 100) && country.Factories.Amount[1] > 1)
            country.Factories.Amount[1]--;
        if (HasMoreThan1Gun1Person(country) && country.Factories.Amount[0] > 2)
            country.Factories.Amount[0]--;
    }
    private static bool HasMoreThan1Gun1Person(ICountry country)
    {
        // Compares infantry equipment with the whole population, not only soldiers.
        return country.ArmedForces.InfantryEquipment.GetTotal() > country.Population.Amount;
    }
    private static bool HasMoreThan1TankPerXSoldiers(ICountry country, ulong x)
    {
        // With x = 100 and a product of Percentages[2] and population of 500,000, the result is
        // true once tanks exceed 5,000.
        return country.ArmedForces.Tanks.GetTotal() * x > country.Population.EmploymentRatio.Percentages[2] * country.Population.Amount;
    }
}
}
