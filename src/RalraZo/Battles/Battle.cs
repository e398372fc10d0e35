/*
 * Records one battle between attacker and defender countries and spreads its recorded losses over
 * the countries on each side. ProcessLosses first deducts each side's lost personnel and equipment
 * from the real countries in ten rounds of even splitting, then takes any remainder country by
 * country in list order. Every amount a country absorbs is credited to its BattleContribution
 * entry. GetScore then reduces the recorded losses to -1, 0 or 1 and caches that value in _score.
 */
using RalraZo.Equipments;
using RalraZo.Logging;
using RalraZo.Populations;
using RalraZo.Countries;
using RalraZo.Generators;
using System.Text.Json.Serialization;

namespace RalraZo.Battles;

public  abstract class Battle
{
    public BattleType Type { get; set; }
    public DateTime Date { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Cached result of CalculateScore, null until GetScore first runs.
    /// </summary>
    protected int? _score;
    /// <summary>
    /// One entry per attacking country; AddScoreToCountry looks countries up here by id and adds to
    /// their Contribution.
    /// </summary>
    [JsonPropertyName("Attackers")] public List<BattleContribution>? Attackers { get; protected set; }
    [JsonPropertyName("Defenders")] public List<BattleContribution>? Defenders { get; protected set; }

    public ulong AttackUnitsLosses { get; set; }
    public ulong DefenseUnitsLosses { get; set; }
    public MilitaryEquipment AttackLosses { get; set; }
    public MilitaryEquipment DefenseLosses { get; set; }
    public double DestroyedDevelopmentAttackers { get; set; }
    public double DestroyedDevelopmentDefenders { get; set; }
    public double DeadAttackerCivilians { get; set; }
    public double DeadDefenderCivilians { get; set; }

    /// <summary>
    /// Used for deserialization; null loss equipment becomes an empty MilitaryEquipment so later
    /// score calls need no null checks.
    /// </summary>
    [JsonConstructor]
    protected Battle(BattleType type, DateTime date, string name, List<BattleContribution> attackers, List<BattleContribution> defenders, ulong attackUnitsLosses, ulong defenseUnitsLosses, MilitaryEquipment attackLosses, MilitaryEquipment defenseLosses, double destroyedDevelopmentAttackers, double destroyedDevelopmentDefenders, double deadAttackerCivilians, double deadDefenderCivilians)
    {
        Type = type;
        Date = date;
        Name = name;
        Attackers = attackers;
        Defenders = defenders;
        AttackUnitsLosses = attackUnitsLosses;
        DefenseUnitsLosses = defenseUnitsLosses;
        AttackLosses = attackLosses ?? new MilitaryEquipment();
        DefenseLosses = defenseLosses ?? new MilitaryEquipment();
        DestroyedDevelopmentAttackers = destroyedDevelopmentAttackers;
        DestroyedDevelopmentDefenders = destroyedDevelopmentDefenders;
        DeadAttackerCivilians = deadAttackerCivilians;
        DeadDefenderCivilians = deadDefenderCivilians;
    }

    protected Battle()
    {
    }

    /// <summary>
    /// Every loss counter starts at zero, and each country's contribution starts at 0.
    /// </summary>
    protected Battle(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders, DateTime date, BattleType type)
    {
        Type = type;
        Attackers = BattleContribution.ConvertCountryListToBattleContributionList(attackers.ToList());
        Defenders = BattleContribution.ConvertCountryListToBattleContributionList(defenders.ToList());
        Name = BattleNameGenerator.GenerateBattleName(3, 10, type);
        AttackLosses = new MilitaryEquipment();
        DefenseLosses = new MilitaryEquipment();
        DestroyedDevelopmentAttackers = 0;
        DestroyedDevelopmentDefenders = 0;
        DeadAttackerCivilians = 0;
        DeadDefenderCivilians = 0;
        AttackUnitsLosses = 0;
        DefenseUnitsLosses = 0;
        Date = date;
    }

    /// <summary>
    /// The loss totals must already be set before this runs, since they are read here and then
    /// deducted from the countries.
    /// </summary>
    protected void ProcessLosses(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
    {
        ProcessLossesForOneSide(AttackUnitsLosses, AttackLosses, attackers);
        ProcessLossesForOneSide(DefenseUnitsLosses, DefenseLosses, defenders);
    }

    private void ProcessLossesForOneSide(ulong lostMen, MilitaryEquipment lostEquipment, IEnumerable<ICountry> countries)
    {
        // menToRemove tracks what is still owed; lostMen stays as the fixed total that each share
        // is measured against.
        ulong menToRemove = lostMen;
        double totalEquipmentScore = lostEquipment.GetEquipmentScore(MilitaryEquipmentType.All);
        // Each round splits only what is left, so a country that runs out hands its unmet part to
        // the others in the next round. Example: 101 men over 2 countries gives 50 each, leaving
        // 1; later rounds give 1/2 = 0 each, so that 1 is left for RemoveRemainder.
        for (var iteration = 0; iteration < 10; iteration++)
        {
            menToRemove = RemoveMenEqually(lostMen, countries, menToRemove);
            lostEquipment = RemoveEquipmentEqually(countries, lostEquipment, totalEquipmentScore);
        }
        // Each country in turn takes as much of the leftover as it can, which also absorbs
        // integer-division remainders.
        RemoveRemainder(countries, ref lostEquipment, ref menToRemove, lostMen, totalEquipmentScore);
        if (lostEquipment.GetEquipmentScore(MilitaryEquipmentType.All) > 0)
        {
            LogEquipmentLossesLargerThanExistingEquipment(lostEquipment);
        }
        
        // A single unremoved person is not logged; only larger leftovers are reported.
        if (menToRemove > 1)
        {
            var unit = Type == BattleType.Land ? "soldiers" : Type == BattleType.Sea ? "sailors" : "pilots";
            var civiliansLost = Type == BattleType.Land ? $"/ dev losses: {DestroyedDevelopmentAttackers}a {DestroyedDevelopmentDefenders}d / civilians: {DeadAttackerCivilians}a {DeadDefenderCivilians}d" : Type == BattleType.Sea ? "" : "";
            LogEvent.LogAnEvent($"unit losses > {unit} in {Type}. {menToRemove} left to remove out of {lostMen}. {Attackers.Count}attackers, {Defenders.Count}defenders. {civiliansLost}", LogLevel.Error, this);
        }
    }

    /// <summary>
    /// Splits the still-owed men evenly by integer division over the countries. Because menToRemove
    /// starts at lostMen and only falls, lostMen is above zero whenever this divides.
    /// </summary>
    private ulong RemoveMenEqually(ulong lostMen, IEnumerable<ICountry> countries, ulong menToRemove)
    {
        if (menToRemove > 0)
        {
            ulong menToRemovePerCountry = menToRemove / (ulong)countries.Count();
            menToRemove = RemoveMenEqually(countries, menToRemove, menToRemovePerCountry, lostMen);
        }

        return menToRemove;
    }

    private void RemoveRemainder(IEnumerable<ICountry> countries, ref MilitaryEquipment equipmentToRemove, ref ulong menToRemove, ulong lostMen, double totalEquipmentScore)
    {
        foreach (ICountry country in countries)
        {
            ulong amountNotRemoved = RemovePersonnel(country.Population, menToRemove);
            // The guard keeps a zero total from causing division by zero; the share is what this
            // country removed divided by the full total.
            AddScoreToCountry(lostMen > 0 ? (double)(menToRemove - amountNotRemoved) / lostMen : 0, country.Id);
            menToRemove = amountNotRemoved;

            if (country.Population.Amount == 0)
            {
                LogEvent.LogAnEvent($"{country.Name} with {country.WarLevel} warLevel has 0 population after {Name} of type {Type}", LogLevel.Warning, this);
            }

            // The country's equipment share is the drop in remaining score over the side's
            // starting score.
            double beforeLeftEquipment = equipmentToRemove.GetEquipmentScore(MilitaryEquipmentType.All);
            equipmentToRemove = country.ArmedForces.SubtractArmedForces(equipmentToRemove);
            double score = totalEquipmentScore > 0 ? (beforeLeftEquipment - equipmentToRemove.GetEquipmentScore(MilitaryEquipmentType.All)) / totalEquipmentScore : 0;
            AddScoreToCountry(score, country.Id);
        }
    }


    /// <summary>
    /// A country that cannot supply its full share leaves the unmet part in menToRemove for the
    /// next round. Example: lostMen 100, share 50, 40 removed gives 10 still owed and a share of
    /// 0.4.
    /// </summary>
    private ulong RemoveMenEqually(IEnumerable<ICountry> countries, ulong menToRemove, ulong menToRemovePerCountry, ulong lostMen)
    {
        foreach (ICountry country in countries)
        {
            ulong amountNotRemoved = RemovePersonnel(country.Population, menToRemovePerCountry);
            menToRemove -= menToRemovePerCountry - amountNotRemoved;
            AddScoreToCountry((double)(menToRemovePerCountry - amountNotRemoved) / lostMen, country.Id);
            if (country.Population.Amount == 0)
            {
                LogEvent.LogAnEvent($"{country.Name} with {country.WarLevel} warLevel has 0 population after {Name} of type {Type}", LogLevel.Warning, this);
            }
        }

        return menToRemove;
    }

    private MilitaryEquipment RemoveEquipmentEqually(IEnumerable<ICountry> countries, MilitaryEquipment militaryEquipmentToRemove, double totalEquipmentScore)
    {
        // Each country is offered a 1/n share of whatever equipment is still owed; once nothing is
        // left, later countries are skipped.
        double percentage = 1.0 / countries.Count();
        for (var index = 0; index < countries.Count(); index++)
        {
            if (militaryEquipmentToRemove.GetEquipmentScore(MilitaryEquipmentType.All) > 0)
            {
                double beforeLeftEquipment = militaryEquipmentToRemove.GetEquipmentScore(MilitaryEquipmentType.All);
                militaryEquipmentToRemove = countries.ToList()[index].ArmedForces.SubtractArmedForces(militaryEquipmentToRemove, percentage);
                double score = (beforeLeftEquipment - militaryEquipmentToRemove.GetEquipmentScore(MilitaryEquipmentType.All)) / totalEquipmentScore;
                AddScoreToCountry(score, countries.ToList()[index].Id);
            }
        }
        return militaryEquipmentToRemove;
    }

    /// <summary>
    /// Attackers are searched before defenders, and the first entry with a matching id gets the
    /// credit.
    /// </summary>
    private void AddScoreToCountry(double score, int countryId)
    {
        BattleContribution? battleContribution = Attackers.FirstOrDefault(x => x.CountryId == countryId);
        battleContribution ??= Defenders.FirstOrDefault(x => x.CountryId == countryId);

        if (battleContribution != null)
        {
            // Each country earns both a personnel share and an equipment share, so halving weighs
            // the two equally.
            battleContribution.Contribution += score/2;
        }
        else
        {
            LogEvent.LogAnEvent($"Country with id {countryId} and score {score} not found in {Name}", LogLevel.Error, this);
        }
    }

    private void LogEquipmentLossesLargerThanExistingEquipment(MilitaryEquipment equipmentToRemove)
    {
        LogEvent.LogAnEvent($"Losses are higher than the armed forces in {Name} of type {Type}: {equipmentToRemove.ToString()}" + $" dev: {DestroyedDevelopmentAttackers}a {DestroyedDevelopmentDefenders}d / civilians: {DeadAttackerCivilians}a {DeadDefenderCivilians}d", LogLevel.Error, this);
    }

    /// <summary>
    /// Draws first only from sex-ratio slot 0 of the battle's employment slot. The unrestricted
    /// second pass runs only while some is still owed and that slot holds at least one person.
    /// Returns the amount that could not be removed.
    /// </summary>
    private ulong RemovePersonnel(Population population, ulong amountToRemove)
    {
        ulong amountRemoved = RemovePersonnel(true, amountToRemove, population);
        if (amountToRemove > amountRemoved && population.EmploymentRatio.Amount(population.Amount)[GetIntFromBattleType()] >= 1)
        {
            amountRemoved += RemovePersonnel(false, amountToRemove - amountRemoved, population);
        }
        return amountToRemove - amountRemoved;
    }

    private ulong RemovePersonnel(bool onlyMale, ulong amountToRemove, Population population)
    {
        // Builds a removal population whose ratios put everything into the chosen slots, so Remove
        // takes people only from them.
        Population populationToRemove = new(0, 0, true);
        // Removal is capped at what the battle's employment slot holds, and under onlyMale also at
        // sex-ratio slot 0.
        ulong amountToRemoveFromPopulation = Math.Min(amountToRemove, population.EmploymentRatio.Amount(population.Amount)[GetIntFromBattleType()]);
        if (onlyMale)
        {
            amountToRemoveFromPopulation = Math.Min(amountToRemoveFromPopulation,
                population.SexRatio.Amount(population.Amount)[0]);
            populationToRemove.SexRatio.Reset(true);
            populationToRemove.SexRatio.Percentages[0] = 1;
        }
        populationToRemove.EmploymentRatio.Reset(true);
        populationToRemove.EmploymentRatio.Percentages[GetIntFromBattleType()] = 1;
        populationToRemove.Add(amountToRemoveFromPopulation);
        population.Remove(populationToRemove, false);
        return amountToRemoveFromPopulation;
    }
    
    /// <summary>
    /// Maps the battle type to the employment-ratio slot that losses are taken from and counted
    /// against; any other type throws.
    /// </summary>
    protected int GetIntFromBattleType()
    {
        switch (Type)
        {
            case BattleType.Land:
                return 2;
            case BattleType.Sea:
                return 3;
            case BattleType.Air:
                return 4;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Derived types give the equipment term for the absolute comparison.
    /// </summary>
    protected abstract int EquipmentAmountLost();

    /// <summary>
    /// Derived types give the equipment term that is used only when the absolute terms sum to zero.
    /// </summary>
    protected abstract int EquipmentPercentageLost(IEnumerable<ICountry> countries);
    
    /// <param name="countries">all countries</param>
    public int GetScore(IEnumerable<ICountry> countries)
    {
        if (_score == null)
        {
            _score = CalculateScore(countries);
        }
        return _score.Value;
    }

    public int GetScore(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
    {
        return GetScore(attackers.Concat(defenders));
    }
    
    /// <param name="countries">all countries</param>
    protected int CalculateScore(IEnumerable<ICountry> countries)
    {
        int score = 0;
        score += AmountMilitaryHumanLossesScore();
        score += EquipmentAmountLost();
        score += DeadCiviliansAmount() * Globals.CivilianLossScoreMultiplier;
        score += LostInfraAmount() * Globals.InfrastructureLossScoreMultiplier;
        if (score == 0)
        {
            score += PercentageMilitaryHumanLossesScore(countries);
            score += EquipmentPercentageLost(countries);
            score += DeadCiviliansPercentageScore(countries) * Globals.CivilianLossScoreMultiplier;
        }
        // Clamps the sum to -1, 0 or 1.
        return score > 0 ? 1 : score < 0 ? -1 : score;
    }

    private int AmountMilitaryHumanLossesScore()
    {
        int score = 0;
        if ((double)DefenseUnitsLosses - (double)AttackUnitsLosses > 0)
        {
            ++score;
        }
        else if ((double)DefenseUnitsLosses - (double)AttackUnitsLosses < 0)
        {
            --score;
        }
        return score;
    }
    
    private int PercentageMilitaryHumanLossesScore(IEnumerable<ICountry> countries)
    {
        int score = 0;
        double defensePercentage = CalculateMilitaryLossesPercentage(DefenseUnitsLosses, Defenders.Select(o => o.CountryId), countries);
        double attackPercentage = CalculateMilitaryLossesPercentage(AttackUnitsLosses, Attackers.Select(o => o.CountryId), countries);
        if (defensePercentage - attackPercentage > 0)
        {
            ++score;
        }
        else if (defensePercentage - attackPercentage < 0)
        {
            --score;
        }
        return score;
    }

    /// <summary>
    /// Gives losses as a fraction of the side's force before the battle, taking the current slot
    /// count as what remained. Example: 20 lost with 80 still in the slot gives 0.2. Ids with no
    /// matching country are skipped.
    /// </summary>
    private double CalculateMilitaryLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds, IEnumerable<ICountry> countries)
    {
        ulong sum = 0;
        foreach (var countryId in countryIds)
        {
            ICountry? country = countries.FirstOrDefault(x => x.Id == countryId);
            if (country != null)
            {
                sum += country.Population.EmploymentRatio.Amount(country.Population.Amount)[GetIntFromBattleType()];
            }
        }
        // If both the remaining force and the losses are zero, the result is 0 rather than a
        // division by zero.
        if (sum+lostAmount > 0)
        {
            return (double)lostAmount / (sum + lostAmount);
        }
        else
        {
            return 0;
        }
    }

    private int DeadCiviliansAmount()
    {
        int score = 0;
        if (DeadDefenderCivilians - DeadAttackerCivilians > 0)
        {
            ++score;
        }
        else if (DeadDefenderCivilians - DeadAttackerCivilians < 0)
        {
            --score;
        }
        return score;
    }

    private int DeadCiviliansPercentageScore(IEnumerable<ICountry> countries)
    {
        int score = 0;
        double defensePercentage = DeadCiviliansPercentage(DeadDefenderCivilians, Defenders.Select(o => o.CountryId), countries);
        double attackPercentage = DeadCiviliansPercentage(DeadAttackerCivilians, Attackers.Select(o => o.CountryId), countries);
        if (defensePercentage - attackPercentage > 0)
        {
            ++score;
        }
        else if (defensePercentage - attackPercentage < 0)
        {
            --score;
        }
        return score;
    }

    /// <summary>
    /// Same fraction as above, but over the whole population: dead civilians divided by dead plus
    /// the current population.
    /// </summary>
    private double DeadCiviliansPercentage(double lostAmount, IEnumerable<int> countryIds, IEnumerable<ICountry> countries)
    {
        double sum = 0;
        foreach (var countryId in countryIds)
        {
            ICountry? country = countries.FirstOrDefault(x => x.Id == countryId);
            if (country != null)
            {
                sum += country.Population.Amount;
            }
        }
        if (sum + lostAmount > 0)
        {
            return lostAmount / (sum + lostAmount);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Compares destroyed development; +1 when the defenders lost more.
    /// </summary>
    private int LostInfraAmount()
    {
        int score = 0;
        if (DestroyedDevelopmentDefenders - DestroyedDevelopmentAttackers > 0)
        {
            ++score;
        }
        else if (DestroyedDevelopmentDefenders - DestroyedDevelopmentAttackers < 0)
        {
            --score;
        }
        return score;
    }
}
