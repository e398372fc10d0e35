/*
 * Represents one nation: its population, territory, armed forces, schools, factories, investments,
 * money and three levels clamped to 0 to 100. The constructors build a country from saved data,
 * generate a random one, or split a new one off a parent, taking part of the parent's area, money,
 * schools and factories. `AdvanceDay` runs the daily simulation, and the money helpers share
 * `GetIncome` and the expense formula.
 */
using RalraZo.Buildings;
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Flags;
using RalraZo.Generators;
using static RalraZo.Globals;
using RalraZo.Investments;
using RalraZo.Logging;
using RalraZo.Players;
using RalraZo.Policies;
using RalraZo.Populations;
using RalraZo.SaveAndLoad;
using RalraZo.Territories;
using RalraZo.Tools;
using System.Text.Json.Serialization;

namespace Century.Library.Implementations;

public class Country : ICountry
{
	[JsonPropertyName("Id")]
	public int Id { get; private set; }

	public string Name { get; set; }

	[JsonConverter(typeof(String2DArrayConverter))]
	public string[,] Flag { get; set; }

	public Population Population { get; set; }
	public MilitaryEquipment ArmedForces { get; set; }
	public PlayerType PlayerType { get; set; }
	public MilitarySchools MilitarySchools { get; set; }
	public Factories Factories { get; set; }
	public Investment Investments { get; set; }
	public Territory Territory { get; set; }
	public double Money { get; set; }
	/// <summary>
	/// Shared counter for generated ids. Both generating constructors increment it atomically and
	/// use the new value, so the first generated id is 101 unless `SetGlobalCountryId` moves it.
	/// </summary>
	private static int globalCountryId = 100;

	public static int GetGlobalCountryId()
	{
		return globalCountryId;
	}

	public static void SetGlobalCountryId(int id)
	{
		globalCountryId = id;
	}

	private double _healthcareLevel;
	public double HealthcareLevel
	{
		get
		{
			return _healthcareLevel;
		}
		set
		{
			// Out-of-range values are clamped to 0 or 100. Negatives always log a warning, but
			// values above 100 log only beyond 100.0000001, so rounding overshoot clamps quietly.
			if (value < 0)
			{
				_healthcareLevel = 0;
				LogEvent.LogAnEvent($"Healthcare level: Only positive values are allowed. Got {value}", LogLevel.Warning, this);
				return;
			}
			if (value > 100)
			{
				_healthcareLevel = 100;
				if (value > 100.0000001)
				{
					LogEvent.LogAnEvent($"Healthcare level: Only <=100 values are allowed. Got {value}", LogLevel.Warning, this);
				}
			}
			else
			{
				_healthcareLevel = value;
			}
		}
	}

	private double _warLevel;
	public double WarLevel
	{
		get
		{
			return _warLevel;
		}
		set
		{
			// Clamped to 0 to 100 like healthcare, but a warning is logged only below -50 or above
			// 150.
			if (value < 0)
			{
				_warLevel = 0;
				if (value < -50)
				{
					LogEvent.LogAnEvent($"War level: Only positive values are allowed. Got {value}", LogLevel.Warning, this);
				}
			}
			else if (value > 100)
			{
				_warLevel = 100;
				if (value > 150)
				{
					LogEvent.LogAnEvent($"War level: Only <=100 values are allowed. Got {value}", LogLevel.Warning, this);
				}
			}
			else
			{
				_warLevel = value;
			}
		}
	}

	private double _infamy;
	public double Infamy
	{
		get
		{
			return _infamy;
		}
		set
		{
			// Same clamping and warning thresholds as `WarLevel`.
			if (value < 0)
			{
				_infamy = 0;
				if (value < -50)
				{
					LogEvent.LogAnEvent($"Infamy: Only positive values are allowed. Got {value}", LogLevel.Warning, this);
				}
			}
			else if (value > 100)
			{
				_infamy = 100;
				if (value > 150)
				{
					LogEvent.LogAnEvent($"Infamy: Only <=100 values are allowed. Got {value}", LogLevel.Warning, this);
				}
			}
			else
			{
				_infamy = value;
			}
		}
	}

	public DateTime IndependenceDate { get; set; }
	public CountryPolicies Policies { get; set; }

	/// <summary>
	/// Loaded values pass through the property setters, so out-of-range healthcare, war and infamy
	/// levels come back clamped.
	/// </summary>
	[JsonConstructor]
	public Country(int id, string name, string[,] flag, Population population, MilitaryEquipment armedForces, PlayerType playerType, MilitarySchools militarySchools,
		Factories factories, Investment investments, Territory territory, double money, double healthcareLevel, double warLevel, double infamy, DateTime independenceDate, CountryPolicies policies)
	{
		Id = id;
		Name = name;
		Flag = flag;
		Population = population;
		ArmedForces = armedForces;
		PlayerType = playerType;
		MilitarySchools = militarySchools;
		Factories = factories;
		Investments = investments;
		Money = money;
		Territory = territory;
		HealthcareLevel = healthcareLevel;
		WarLevel = warLevel;
		Infamy = infamy;
		IndependenceDate = independenceDate;
		Policies = policies;
	}

	/// <summary>
	/// Chains into the random generator with an empty name list. That still increments the global
	/// counter, and the given id then replaces the generated one.
	/// </summary>
	public Country(int id, DateTime independenceDate) : this(new List<string>(), independenceDate)
	{
		Id = id;
		Policies = new CountryPolicies();
	}

	public Country(List<string> nameList, DateTime independenceDate)
	{
		Id = Interlocked.Increment(ref globalCountryId);
#pragma warning disable CS8618
		var pop = PopulationGenerator.GeneratePopulation();
		var area = AreaGenerator.ReturnArea(pop);
		var infrastructureLevel = Rnd.Next(Constants.Constants.MinInitialInfra, Constants.Constants.MaxInitialInfra);
		Territory = new Territory(area, infrastructureLevel);
		Population = new Population(pop, area, empty: false);
		Name = CountryNameGenerator.GenerateCountryName(nameList, Population);
		Flag = RandomFlagGenerator.GenerateFlag();
		Investments = new Investment();
		MilitarySchools = new MilitarySchools();
		// Countries with more than a million people start with one army school, one airforce
		// school, one infantry equipment factory and one fighter factory.
		if (Population.Amount > 1000000)
		{
			MilitarySchools.Build(SchoolType.Army, 1);
			MilitarySchools.Build(SchoolType.Airforce, 1);
		}
		Factories = new Factories();
		if (Population.Amount > 1000000)
		{
			Factories.Build(EquipmentType.InfantryEquipment, 1);
			Factories.Build(EquipmentType.Fighters, 1);
		}
		HealthcareLevel = Rnd.Next(Constants.Constants.MinInitialHealthcare, Constants.Constants.MaxInitialHealthcare);
		Infamy = Rnd.Next(Constants.Constants.MinInitialInfamy, Constants.Constants.MaxInitialInfamy);
		WarLevel = 0;
		Money = Rnd.Next(Constants.Constants.MinInitialMoney, Constants.Constants.MaxInitialMoney);
		PlayerType = PlayerType.Ai;
		IndependenceDate = independenceDate;
		ArmedForces = new MilitaryEquipment(Population);
#pragma warning restore CS8618
		Policies = new CountryPolicies();
	}

	public Country(IEnumerable<string> nameList, DateTime independenceDate, Population population, ICountry parentCountry)
	{
#pragma warning disable CS8618
		Id = Interlocked.Increment(ref globalCountryId);
		Population = population;
		Name = CountryNameGenerator.GenerateCountryName(nameList, Population);
		Flag = RandomFlagGenerator.GenerateFlag();

		// The new country's share is its population over the combined populations. For example, 1M
		// split from a 9M parent gives 0.1. With a parent area of 1000, the new area falls within
		// 90 to 110; the minimum is never below 1, and the result is taken out of the parent's
		// area.
		double populationPartInParent = (double)population.Amount / (parentCountry.Population.Amount + population.Amount);

		Territory = new Territory();
		var minArea = Math.Max(parentCountry.Territory.Area * populationPartInParent * 0.9, 1);
		var maxArea = parentCountry.Territory.Area * populationPartInParent * 1.1;
		if (maxArea <= minArea)
		{
			LogEvent.LogAnEvent($"maxArea: {maxArea} <= {minArea} minArea. Setting to area to minArea", LogLevel.Warning, this);
			Territory.Area = minArea;
		}
		else
		{
			Territory.Area = AreaGenerator.ReturnAreaWithin(minArea, maxArea);
		}
		parentCountry.Territory.Area -= Territory.Area;

		Territory.InfrastructureLevel = GenerateLevelFromParent((int)parentCountry.Territory.InfrastructureLevel);
		MilitarySchools = new MilitarySchools(parentCountry.MilitarySchools.RemoveRandomPart());
		Factories = new Factories { Amount = parentCountry.Factories.RemoveRandomPart() };

		HealthcareLevel = GenerateLevelFromParent((int)parentCountry.HealthcareLevel);
		Infamy = GenerateLevelFromParent((int)parentCountry.Infamy);
		WarLevel = GenerateLevelFromParent((int)parentCountry.WarLevel);

		// Money is a random amount below the parent's money, capped at `int.MaxValue`, and moved
		// out of the parent. A parent with at most 1 gives nothing.
		if (parentCountry.Money > 1)
		{
			Money = parentCountry.Money > int.MaxValue ? Rnd.Next(0, int.MaxValue) : Rnd.Next(0, (int)parentCountry.Money);
			parentCountry.Money -= Money;
		}
		else
		{
			Money = 0;
		}
		PlayerType = PlayerType.Ai;
		IndependenceDate = independenceDate;
		ArmedForces = new MilitaryEquipment(parentCountry.ArmedForces);
		Investments = new Investment();
#pragma warning restore CS8618
		Policies = new CountryPolicies();
		Constants.Constants.World.TensionLevel += CountryIndependenceTensionLevelChange;
	}

	/// <summary>
	/// Returns a level within 10 of the parent's level, bounded to 0 to 100. Any exception from
	/// `Rnd.Next` is logged and 0 is returned; the bounds can cross once `parentLevel` is above
	/// 110, for example 120 gives 110 and 100.
	/// </summary>
	private double GenerateLevelFromParent(int parentLevel)
	{
		try
		{
			return Rnd.Next(Math.Max(parentLevel - 10, 0), Math.Min(parentLevel + 10, 100));
		}
		catch (Exception e)
		{
			LogEvent.LogAnEvent($"{e.Message} for {parentLevel}. Returning 0", LogLevel.Critical, this);
		}
		return 0;
	}

	public void AdvanceDay(DateTime date)
	{
		// The population update sees today's levels before they decay.
		PopulationUpdater.UpdatePopulation(Population, HealthcareLevel, Territory.InfrastructureLevel, WarLevel);

		MilitarySchools.AdvanceDay(Population);
		Factories.AdvanceDay(ArmedForces, Population);

		WarLevel = Math.Max(WarLevel - Constants.Constants.DailyWarLevelDecrease, 0);
		// Infrastructure and healthcare decay in proportion to their level, so a level of 50 loses
		// half the daily constant. War level and infamy fall by a fixed amount, with a floor of 0.
		Territory.InfrastructureLevel = Math.Max(Territory.InfrastructureLevel - Constants.Constants.DailyInfrastructureDecrease * (Territory.InfrastructureLevel / 100), 0);
		HealthcareLevel = Math.Max(HealthcareLevel - DailyHealthcareDecrease * (HealthcareLevel / 100), 0);
		Infamy = Math.Max(Infamy - Constants.Constants.DailyInfamyDecrease, 0);

		// Income is computed after the infrastructure decay, so today's loss already lowers it.
		var income = GetIncome();

		Investments.AdvanceDay(income, this);
		Money += MoneyChangeWithoutInvestments();
		if (PlayerType == PlayerType.Ai)
		{
			AI.AdvanceDay(this, date);
		}
	}

	public string GetArea()
	{
		return Strings.UserFriendlyArea(Territory.Area);
	}

	/// <summary>
	/// Scales to millions, billions or trillions with up to two decimals. For example, 2,500,000
	/// gives "2.5M" and 3,200,000,000 gives "3.2B"; anything under a million is shown unscaled.
	/// </summary>
	public string GetPopulation()
	{
		double pop = Population.Amount;
		string number = "";
		if (pop >= 1000000)
		{
			pop /= 1000000;
			number = "M";
			if (pop >= 1000)
			{
				pop /= 1000;
				number = "B";
				if (pop >= 1000)
				{
					pop /= 1000;
					number = "T";
				}
			}
		}
		return $"{pop:0.##}{number}";
	}

	public string[] GetMoney()
	{
		return [Strings.UserFriendlyMoney(Money), Strings.UserFriendlyMoney(GetExpectedMoneyChange())];
	}

	/// <summary>
	/// Net daily change minus the summed daily investment costs for the current income, as shown
	/// next to the balance in `GetMoney`.
	/// </summary>
	public double GetExpectedMoneyChange()
	{
		var moneyWithoutExpenses = MoneyChangeWithoutInvestments();
		var income = GetIncome();
		return moneyWithoutExpenses - Investments.GetRealDailyInvestmentCostsDouble(income, this).Sum();
	}

	private double MoneyChangeWithoutInvestments()
	{
		var income = GetIncome();
		var expenses = ArmedForces.GetDailyCosts(MilitaryEquipmentType.All);
		// The third, fourth and fifth employment groups are paid yearly rates of 1.5, 2.0 and 2.5
		// per 100,000 people, split over 365 days.
		expenses += Population.EmploymentRatio.Amount(Population.Amount)[2] * (1.5 / 365 / 100000);
		expenses += Population.EmploymentRatio.Amount(Population.Amount)[3] * (2.0 / 365 / 100000);
		expenses += Population.EmploymentRatio.Amount(Population.Amount)[4] * (2.5 / 365 / 100000);
		expenses += MilitarySchools.GetDailyCosts();
		expenses += Factories.GetDailyCosts(Population);
		return income - expenses;
	}

	/// <summary>
	/// Adds the three employment-group contributions and income from developed area, then divides
	/// by 1,000,000. For example, 1,000,000 people in the third group alone yield 1.
	/// </summary>
	public double GetIncome()
	{
		var income = Population.EmploymentRatio.Amount(Population.Amount)[2] / 1000D;
		income += Population.EmploymentRatio.Amount(Population.Amount)[1] / 100D;
		income += Population.EmploymentRatio.Amount(Population.Amount)[0] / 10D / 365;
		income += Territory.InfrastructureLevel / 100 * Territory.Area * Constants.Constants.DailyIncomeFromFullyDevelopedArea;
		return income / 1000000;
	}
}
