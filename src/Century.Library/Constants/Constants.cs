/*
 * Holds the tuning numbers for world generation, battles, wars, infamy, infrastructure and taxes
 * as compile-time constants, together with the settable World property. The country and tension
 * actions reach the current world through that property. Because it is a settable static, those
 * actions work on whichever world was assigned last, so it must be set before any of them runs.
 */
using RalraZo.Actions;
using RalraZo.Countries;

namespace Century.Library.Constants;

public static class Constants
{
    public const int NumberOfStartCountries = 100;
    public const int NumberOfInitialWars = 1;

    public const int MinInitialMoney = 1;
    public const int MaxInitialMoney = 100;
    public const int MinInitialInfra = 1;
    public const int MaxInitialInfra = 10;
    public const int MinInitialHealthcare = 1;
    public const int MaxInitialHealthcare = 10;
    public const int MinInitialInfamy = 1;
    public const int MaxInitialInfamy = 10;

    public const int DailyChanceOfBattle = 10;
    public const uint AreaImpactOfBattle = 1;
    public const uint BomberLossChanceForBombing = 1;
    public const uint BomberLossRatioToFighter = 2;
    public const uint PlaneActivationYear = 1911;
    public const uint AreaOfImpactOfBomb = 1000;

    public const uint TankActivationYear = 1915;

    // Scale-Factor for Attack and Defense-Strength: How strong is the damage done in battle
    public const double AttackWeapons = 1;
    public const double DefenseWeapons = 1;
    public const double AttackTank = 10;
    public const double DefenseTank = 10;
    public const double TankPercentageInBattles = 0.1;

    public const double LossPercentWar = 10;
    public const double LossCostPerCapita = 10;

    /// <summary>
    /// Winning raises infamy and lowers war level, and losing does the reverse, as the paired signs
    /// below show.
    /// </summary>
    public const double InfamyChangeWinWar = +10;
    public const double WarLevelChangeWinWar = -1;

    public const double InfamyChangeLooseWar = -10;
    public const double WarLevelChangeLooseWar = 1;

    public const double InfamyChangeStartWar = 10;
    public const double InfamyChangeTargetOfWar = -10;

    public const double InfamyChangeAbsorbedCountry = 10;
    public const double InfrastructureLevelLoss = 0.01;
    public const byte ChanceOfWar = 1; //%

    public const double DailyWarLevelDecrease = 0.001;
    public const double DailyWarLevelIncrease = 0.002;

    public const double DailyInfamyDecrease = 0.001;
    public const double DailyInfrastructureDecrease = 0.00001;

    public const double InfamyLevelWarTrigger = 90;
    public const double InfamyLevelDecreaseAfterInfamyWarTrigger = 50;

    public const double DailyIncomeFromFullyDevelopedArea = 10;
    /// <summary>
    /// This value is in percent, so 0.1 means one chance in a thousand per day.
    /// </summary>
    public const double DailyChanceOfIndependence = 0.1; //%

    public const double YearlyTaxRich = 1000;
    public const double YearlyTaxMiddle = 100;
    public const double YearlyTaxPoor = 10;

    /// <summary>
    /// This is shared global state. It has no initializer, so it stays null until a world is
    /// assigned.
    /// </summary>
    public static World World { get; set; }
}
