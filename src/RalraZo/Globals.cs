using CenturyLocalization;
using RalraZo.Logging;
using RalraZo.Territories;
using RalraZo.Wars;

namespace RalraZo;

/// <summary>
///     This is a class to for all data that is needed throughout the codebase without having to pass it around.
///     Basically an enum, but for more complex, interconnected data.
/// </summary>
public static class Globals
{
    /// <summary>
    ///     The hard minimum number to get a city
    /// </summary>
    public const ushort MinimumPopulationAmountGenerated = 1000;

    /// <summary>
    ///     The hard minimum term for Area
    /// </summary>
    public const double MinimumArea = 1000;

    /// <summary>
    ///     The hard minimum term for Population
    /// </summary>
    public const double MinimumPopulation = 1000;

    /// <summary>
    ///     The maximum number of characters for a country name
    /// </summary>
    public const int MaxCountryNameCharacterLength = 30;

    /// <summary>
    ///     The maximum amount for what counts as a small country
    /// </summary>
    public const int MaxPopulationSizeSmallCountry = 100_000;

    /// <summary>
    ///     The minimum amount for what counts as a large country
    /// </summary>
    public const int MinPopulationSizeLargeCountry = 1_000_000;

    /// <summary>
    ///     This is the number of models a country has, going from primitive to modern
    /// </summary>
    public const byte InfantryEquipmentModels = 1;
    /// <summary>
    /// Each equipment type has exactly one model for now; as a byte, a count can go no higher than
    /// 255.
    /// </summary>
    public const byte TankModels = 1;
    public const byte SmallShipModels = 1;
    public const byte MediumShipModels = 1;
    public const byte LargeShipModels = 1;
    public const byte FighterModels = 1;
    public const byte BomberModels = 1;

    /// <summary>
    ///     The number of stored events before the country writes to hard disk.
    /// </summary>
    public const int MaxStoredEvents = 100;

    /// <summary>
    ///     Chances for war to happen on each daily check, given that it's a random world.
    /// </summary>
    public const int ChanceOfWarRandomWorld = 10;

    /// <summary>
    ///     Chances for war to happen given a historical game
    /// </summary>
    public const int ChanceOfWarHistoricalWorld = 1;

    // Decides how much the country's tension should increase or decrease based on the war outcome.
    // Initially 1
    public const double TensionIncreaseByDefaultWar = 1;
    // Decides how much the country's tension should increase or decrease based on the sea war outcome.
    // Initially 0.5
    public const double TensionIncreaseBySeaWar = 0.5;
    // Decides how much the country's tension should increase or decrease based on the world war outcome.
    public const double TensionIncreaseByWorldWar = -100;


    /// <summary>
    ///     Decides how much the country's tension should decrease per tick.
    /// </summary>
    public const double DailyTensionDecrease = 0.001;

    // Decides how much the country's tension should increase on war.
    // This is the base tension increase per day for war. It is modified by the outcome of the war.
    public const double DailyWarTensionIncrease = 0.0001;


    /// <summary>
    ///     Level of the tension change if you want more independence on a free choice
    /// </summary>
    public const double CountryIndependenceTensionLevelChange = -1;

    /// <summary>
    ///     War level only goes down on independence if the war level is higher than this.
    /// </summary>
    public const int MinWarLevelForWarLevelIndependence = 10;

    /// <summary>
    ///     How much does war-level go down on a successful independence?
    /// </summary>
    public const int WarlevelReductionOnIndependence = 10;

    /// <summary>
    ///     How much does infamy go down on a successful independence?
    /// </summary>
    public const int InfamyReductionOnIndependence = 10;

    #region Schools

    // BUILDINGS
    /// <summary>
    ///     This is the cost to buy an army school
    ///     In millions of money
    /// </summary>
    public const double PurchaseCostArmySchoolInMillions = 0.5;

    /// <summary>
    ///     This is the cost to buy a naval school
    ///     In millions of money
    /// </summary>
    public const double PurchaseCostNavySchoolInMillions = 1;

    /// <summary>
    ///     This is the cost to buy an air force school
    ///     In millions of money
    /// </summary>
    public const double PurchaseCostAirForceSchoolInMillions = 2;

    // YEARLY MAINTENANCE COST / 365

    /// <summary>
    ///     The cost per day per army school built
    /// </summary>
    public const double DailyCostArmySchool = 0.0273972602739726;

    /// <summary>
    ///     The cost per day per navy school built
    /// </summary>
    public const double DailyCostNavySchool = 0.0410958904109589;

    /// <summary>
    ///     The cost per day per air force school built
    /// </summary>
    public const double DailyCostAirForceSchool = 0.0547945205479452;

    // SAILORS REQUIRED PER SHIP

    /// <summary>
    ///     The number of soldiers required to man a small ship in Thousands
    /// </summary>
    public const uint SailorsPerSmallShip = 100;

    /// <summary>
    ///     The number of soldiers required to man a medium ship in Thousands
    /// </summary>
    public const uint SailorsPerMediumShip = 500;

    /// <summary>
    ///     The number of soldiers required to man a large ship in Thousands
    /// </summary>
    public const uint SailorsPerLargeShip = 2000;

    // SOLDIER REQUIRED PER WEAPON & RATIO FOR PILOTS PER PLANE


    /// <summary>
    ///     The amount of normal soldiers required per Weapon equipment
    /// </summary>
    public const uint SoldiersPerWeapons = 1;

    /// <summary>
    ///     The amount of normal as crew required per Tank equipment
    /// </summary>
    public const uint SoldiersPerTank = 4;

    /// <summary>
    ///     How many bomber gets operated by a single pilot
    ///     If this is 3, a pilot owns 3 bombers
    /// </summary>
    public const uint PilotsRatioForBomber = 2;

    /// <summary>
    ///     How many fighters gets operated by a single pilot
    ///     If this is 3, a pilot owns 3 fighters
    /// </summary>
    public const uint PilotsRatioForFighter = 1;


    #endregion

    #region Maintenance Costs

    /// <summary>
    ///     The yearly worth in gold for maintaining one weapon equipment (including ammunition)
    /// </summary>
    public const double YearlyWeaponsMaintenanceCost = 0.1;

    /// <summary>
    ///     The yearly worth in gold for maintaining one tank
    /// </summary>
    public const double YearlyTanksMaintenanceCost = 10;

    /// <summary>
    ///     The yearly worth in gold for maintaining a Soldier
    /// </summary>
    public const double YearlySoldierMaintenanceCost = 15;

    /// <summary>
    ///     The yearly worth in gold for maintaining a Pilot
    /// </summary>
    public const double YearlyPilotMaintenanceCost = 25;

    /// <summary>
    ///     The yearly worth in gold for maintaining a Fighter
    /// </summary>
    public const double YearlyFighterMaintenanceCost = 25;

    /// <summary>
    ///     The yearly worth in gold for maintaining a Bomber
    /// </summary>
    public const double YearlyBomberMaintenanceCost = 30;

    /// <summary>
    ///     The yearly worth in gold for maintaining a soldier in a boat
    /// </summary>
    public const double YearlySailorsMaintenanceCost = 20;

    /// <summary>
    ///     The yearly worth in gold for maintaining a small ship
    /// </summary>
    public const double YearlySmallShipMaintenanceCost = 50;

    /// <summary>
    ///     The yearly worth in gold for maintaining a medium ship
    /// </summary>
    public const double YearlyMediumShipMaintenanceCost = 500;

    /// <summary>
    ///     The yearly worth in gold for maintaining a large ship
    /// </summary>
    public const double YearlyLargeShipMaintenanceCost = 5000;

    #endregion

    #region Battle Properties


    /// <summary>
    ///     Minimum number of men involved in battle on Land to award them points
    /// </summary>
    public const uint MinimumMenForLandBattle = 100;

    /// <summary>
    ///     Minimum number of men involved in battle in the Air to award them points
    /// </summary>
    public const uint MinimumMenForAirBattle = 10;

    /// <summary>
    ///     Minimum number of men involved in battle on Sea to award them points
    /// </summary>
    public const uint MinimumMenForSeaBattle = 100;


    /// <summary>
    ///     Each Weapon equipment will get this value as points in battle
    /// </summary>
    public const double WeaponsScoreModifier = 1;

    /// <summary>
    ///     Each Tank will get this value as points in battle
    /// </summary>
    public const double TanksScoreModifier = 10;

    /// <summary>
    ///     Each Fighter will get this value as points in battle
    /// </summary>
    public const double FighterScoreModifier = 1;

    /// <summary>
    ///     Each Bomber will get this value as points in battle
    /// </summary>
    public const double BomberScoreModifier = 1;

    /// <summary>
    ///     Each Small ship will get this value as points in battle
    /// </summary>
    public const double SmallShipScoreModifier = 1;

    /// <summary>
    ///     Each Medium ship will get this value as points in battle
    /// </summary>
    public const double MediumShipScoreModifier = 10;

    /// <summary>
    ///     Each Large ship will get this value as points in battle
    /// </summary>
    public const double LargeShipScoreModifier = 100;

    #endregion

    #region Factories

    // PURCHASE COST

    /// <summary>
    ///     The purchase cost (in million dollars) for an infantry equipment factory
    /// </summary>
    public const double PurchaseCostInfantryEquipmentFactory = 0.5;

    /// <summary>
    ///     The purchase cost (in million dollars) for a tank factory
    /// </summary>
    public const double PurchaseCostTanksFactory = 1;

    /// <summary>
    ///     The purchase cost (in million dollars) for a fighter factory
    /// </summary>
    public const double PurchaseCostFightersFactory = 2;

    /// <summary>
    ///     The purchase cost (in million dollars) for a bomber factory
    /// </summary>
    public const double PurchaseCostBombersFactory = 4;

    /// <summary>
    ///     The purchase cost (in million dollars) for a small shipyard
    /// </summary>
    public const double PurchaseCostSmallShipsFactory = 8;

    /// <summary>
    ///     The purchase cost (in million dollars) for a medium shipyard
    /// </summary>
    public const double PurchaseCostMediumShipsFactory = 16;

    /// <summary>
    ///     The purchase cost (in million dollars) for a large shipyard
    /// </summary>
    public const double PurchaseCostLargeShipsFactory = 32;

    /// <summary>
    ///     Number of workers in each factory
    /// </summary>
    public const ulong WorkersPerFactory = 100;

    // DAILY PRODUCTION COST


    /// <summary>
    ///     Daily amount (formatted in equipment weapon) produced by each infantry equipment factory owned
    /// </summary>
    public const double DailyInfantryEquipmentProduction = 10;

    /// <summary>
    ///     Daily amount (formatted in tanks) produced by each tank factory owned
    /// </summary>
    public const double DailyTanksProduction = 1;

    /// <summary>
    ///     Daily amount (formatted in fighters) produced by each fighter factory owned
    /// </summary>
    public const double DailyFightersProduction = 0.2;

    /// <summary>
    ///     Daily amount (formatted in bombers) produced by each bombers factory owned
    /// </summary>
    public const double DailyBombersProduction = 0.1;

    /// <summary>
    ///     Daily amount (formatted in small ships) produced by each small shipyard owned
    /// </summary>
    public const double DailySmallShipsProduction = 0.002;

    /// <summary>
    ///     Daily amount (formatted in medium ships) produced by each medium shipyard owned
    /// </summary>
    public const double DailyMediumShipsProduction = 0.001;

    /// <summary>
    ///     Daily amount (formatted in large ships) produced by each large shipyard owned
    /// </summary>
    public const double DailyLargeShipsProduction = 0.0005;

    /// <summary>
    ///     The additional cost per day for each factory
    /// </summary>
    public const double DailyFactoryCosts = 0.0001;

    #endregion

    #region Pillars

    /// <summary>
    ///     The level of initial education investment for a new country (in %)
    ///     -> Percentage of gross state revenue
    /// </summary>
    public const double InitialEducationInvestmentPercentage = 0.1;

    /// <summary>
    ///     The level of initial healthcare investment for a new country (in %)
    ///     -> Percentage of gross state revenue
    /// </summary>
    public const double InitialHealthcareInvestmentPercentage = 0.1;

    /// <summary>
    ///     The level of initial infrastructure investment for a new country (in %)
    ///     -> Percentage of gross state revenue
    /// </summary>
    public const double InitialInfrastructureInvestmentPercentage = 0.1;

    /// <summary>
    ///     The level of initial welfare investment for a new country (in %)
    ///     -> Percentage of gross state revenue
    /// </summary>
    public const double InitialWelfareInvestmentPercentage = 0.1;

    #endregion

    #region Healthcare

    /// <summary>
    ///     the healthcare level will decrease every tick at this rate
    /// </summary>
    public const double DailyHealthcareDecrease = 0.27397260273973;

    /// <summary>
    ///     The yearly healthcare cost per capita
    /// </summary>
    public const double YearlyHealthcareCostPerCapita = 1000;

    #endregion

    /// <summary>
    ///     The daily cost for every 1 km2 that is controlled by colonisation in a country. (used by city-planning)
    /// </summary>
    public const double CostToDevelop1Km2 = 0.001;

    /// <summary>
    ///     How much money is needed per pop to get to the middle class?
    /// </summary>
    public const double PrimaryCost = 100;

    /// <summary>
    ///     How much money is needed per pop to get to the middle class?
    /// </summary>
    public const double SecondaryCost = 200;

    /// <summary>
    ///     How much money is needed per pop to get to the middle class?
    /// </summary>
    public const double GraduateCost = 400;

    /// <summary>
    ///     How much money is needed per pop to get to the middle class?
    /// </summary>
    public const double PostgradCost = 800;

    /// <summary>
    ///     How much money is needed per pop to get to the middle class?
    /// </summary>
    public const double DoctoralCost = 1600;

    /// <summary>
    ///     How much money is needed per pop to get out of poverty?
    /// </summary>
    public const double MoneyToLeavePoverty = 50;

    /// <summary>
    ///     How much money is needed per pop to get out of the middle class?
    /// </summary>
    public const double MoneyToLeaveMiddleClass = 500;


    /// <summary>
    ///     Shared random number generator
    /// </summary>
    public static Random Rnd { get; set; } = new();

    /// <summary>
    ///     Represent the localisation. Used in all expect the frontend (as the frontend sets this)
    /// </summary>
    public static Localization Localization { get; set; } = new();

    #region Isolationist foreign policy

    /// <summary>
    ///     Decides how high the infamy score must be to start an isolationist war
    /// </summary>
    public const int InfamyRequiredForIsolationistWar = 50;

    /// <summary>
    ///     Decides the infamy cost to change your foreign policy
    /// </summary>
    public const int InfamyCostToChangeForeignPolicy = 10;


    #endregion

    /// <summary>
    ///     The amount of score per 10k civilians lost in war
    /// </summary>
    public const int CivilianLossScoreMultiplier = 2;

    /// <summary>
    ///     The amount of score per 10k infrastructure points lost in war
    /// </summary>
    public const int InfrastructureLossScoreMultiplier = 2;

    /// <summary>
    /// Attack and defense are equal for every ship class, and they scale 1 : 5 : 20 from small to
    /// large ships.
    /// </summary>
    public const uint AttackSmallShip = 10;
    public const uint DefenseSmallShip = 10;
    public const uint AttackMediumShip = 50;
    public const uint DefenseMediumShip = 50;
    public const uint AttackLargeShip = 200;
    public const uint DefenseLargeShip = 200;

    #region Game start/end times

    /// <summary>
    /// DateTime cannot be a const, so the start and end dates are static readonly and are fixed
    /// once the type loads.
    /// </summary>
    public static readonly DateTime
        DefaultStartGameDate = new(1900, 1, 1); // The date of the first tick of the simulation

    /// <summary>
    /// With the default start this spans exactly 100 years of daily ticks, from 1900-01-01 up to
    /// 2000-01-01.
    /// </summary>
    public static readonly DateTime
        DefaultEndGameDate = new(2000, 1, 1); // The date of the last tick of the simulation

    #endregion

    #region PopulationDevelopment

    /// <summary>
    /// A death rate of zero with a birth rate of 6 means these base rates on their own can only
    /// grow a population.
    /// </summary>
    public static readonly decimal YearlyBaseDeathRate = 0m;
    public static readonly decimal YearlyBaseBirthRate = 6m;

    #endregion

    /// <summary>
    ///     Below this percentage of the total population, cities will not have descriptive titles.
    /// </summary>
    public static readonly decimal MinimumPopulationPercentageToGetDescriptiveTitle = 0.5m;
}
