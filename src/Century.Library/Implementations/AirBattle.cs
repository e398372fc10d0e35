/*
 * Simulates one air battle between two coalitions. The main constructor adds up each side's
 * fifth-employment-group personnel, fighters and bombers into the three-slot `_attack` and
 * `_defense` arrays. Fighters fight fighters first, then fighters intercept bombers, and then
 * whatever bombers remain raid the other side's countries. Every step draws down those pooled
 * counts and adds to the base class's loss totals, so the stages have to run in this order.
 * `EquipmentAmountLost` and `EquipmentPercentageLost` then compare what each side lost.
 */
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Logging;
using RalraZo.Populations.Attributes;
using System.Text.Json.Serialization;

namespace Century.Library.Implementations;


public class AirBattle : Battle
{
	/// <summary>
	/// Slot 0 holds personnel from the fifth employment group, slot 1 fighters and slot 2 bombers.
	/// All three are summed over every defending country and reduced as the battle goes on.
	/// </summary>
	private readonly ulong[] _defense;
	private readonly ulong[] _attack;
	/// <summary>
	/// Slot 0 is the attackers' bomb count and slot 1 the defenders'. `ShouldBomb` fills it.
	/// </summary>
	private readonly ulong[] _bomb;

	/// <summary>
	/// Deserialisation path: it only restores recorded results through the base class and leaves
	/// the working arrays unset.
	/// </summary>
	[JsonConstructor]
	public AirBattle(BattleType type, DateTime date, string name, List<BattleContribution> attackers, List<BattleContribution> defenders, ulong attackUnitsLosses, ulong defenseUnitsLosses,
		MilitaryEquipment attackLosses, MilitaryEquipment defenseLosses, double destroyedDevelopmentAttackers, double destroyedDevelopmentDefenders, double deadAttackerCivilians, double deadDefenderCivilians) :
		base(type, date, name, attackers, defenders, attackUnitsLosses, defenseUnitsLosses, attackLosses, defenseLosses, destroyedDevelopmentAttackers, destroyedDevelopmentDefenders, deadAttackerCivilians, deadDefenderCivilians) { }

	public AirBattle(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders, DateTime date) : base(attackers, defenders, date, BattleType.Air)
	{
		_defense = new ulong[3];
		_attack = new ulong[3];
		_bomb = new ulong[2];
		MergeFleets(attackers, defenders);
		// Interception runs only if both sides still have personnel after the fighter duel.
		// Bombing needs personnel on at least one side.
		if (_attack[0] > 0 && _defense[0] > 0)
		{
			FightersVsFighters();
		}
		if (_attack[0] > 0 && _defense[0] > 0)
		{
			FightersVsBombers();
		}
		if (_attack[0] > 0 || _defense[0] > 0)
		{
			ShouldBomb(attackers, defenders);
		}
		ProcessLosses(attackers, defenders);
	}

	/// <summary>
	/// Compares raw losses: fighters plus bombers the defenders lost against those the attackers
	/// lost, both weighted 1.0. It returns +1 if the defenders lost more, -1 if the attackers lost
	/// more, and 0 on a tie.
	/// </summary>
	protected override int EquipmentAmountLost()
	{
		int outcome = 0;
		const double bomberImportance = 1.0;
		const double fighterImportance = 1.0;
		var attackersTotal = (double)DefenseLosses.Bombers.GetTotal() * bomberImportance;
		var defendersTotal = (double)AttackLosses.Bombers.GetTotal() * bomberImportance;

		attackersTotal += (double)DefenseLosses.Fighters.GetTotal() * fighterImportance;
		defendersTotal += (double)AttackLosses.Fighters.GetTotal() * fighterImportance;

		if (attackersTotal - defendersTotal > 0)
		{
			outcome++;
		}
		else if (attackersTotal - defendersTotal < 0)
		{
			outcome--;
		}
		return outcome;
	}

	/// <summary>
	/// Same sign rule, but on each side's losses as a share of its fleet. For example, the
	/// defenders lose 0.2 of their bombers and the attackers 0.1, while fighter shares are equal;
	/// the sum is +0.1, so the result is +1.
	/// </summary>
	protected override int EquipmentPercentageLost(IEnumerable<ICountry> countries)
	{
		int outcome = 0;
		const double bomberImportance = 1.0;
		const double fighterImportance = 1.0;
		var defendersEquipmentLostPercentage = CalculateBombersLossesPercentage(DefenseLosses.Bombers.GetTotal(), Defenders.Select(o => o.CountryId), countries);
		var attackersEquipmentLostPercentage = CalculateBombersLossesPercentage(AttackLosses.Bombers.GetTotal(), Attackers.Select(o => o.CountryId), countries);
		var bomberLossesPercentageTotal = (defendersEquipmentLostPercentage - attackersEquipmentLostPercentage) * bomberImportance;

		defendersEquipmentLostPercentage = CalculateFightersLossesPercentage(DefenseLosses.Fighters.GetTotal(), Defenders.Select(o => o.CountryId), countries);
		attackersEquipmentLostPercentage = CalculateFightersLossesPercentage(AttackLosses.Fighters.GetTotal(), Attackers.Select(o => o.CountryId), countries);
		var fighterLossesPercentageTotal = (defendersEquipmentLostPercentage - attackersEquipmentLostPercentage) * fighterImportance;

		if (bomberLossesPercentageTotal + fighterLossesPercentageTotal > 0)
		{
			outcome++;
		}
		else if (bomberLossesPercentageTotal + fighterLossesPercentageTotal < 0)
		{
			outcome--;
		}
		return outcome;
	}

	/// <summary>
	/// Returns lost / (current bombers of the listed countries + lost), a fraction between 0 and 1.
	/// For example, 10 lost with 90 remaining gives 0.1. Ids missing from `countries` add nothing,
	/// and an empty total returns 0.
	/// </summary>
	private double CalculateBombersLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds, IEnumerable<ICountry> countries)
	{
		ulong totalCountryEquipment = 0;
		foreach (int countryId in countryIds)
		{
			var country = countries.FirstOrDefault(x => x.Id == countryId);
			if (country != null)
			{
				totalCountryEquipment += country.ArmedForces.Bombers.GetTotal();
			}
		}
		var total = totalCountryEquipment + lostAmount;
		if (total > 0)
		{
			return (double)lostAmount / total;
		}
		return 0.0;
	}

	/// <summary>
	/// Same as the bomber version but counts fighters. For example, 5 lost with 15 remaining gives
	/// 0.25.
	/// </summary>
	private double CalculateFightersLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds, IEnumerable<ICountry> countries)
	{
		ulong totalCountryEquipment = 0;
		foreach (int countryId in countryIds)
		{
			var country = countries.FirstOrDefault(x => x.Id == countryId);
			if (country != null)
			{
				totalCountryEquipment += country.ArmedForces.Fighters.GetTotal();
			}
		}
		var total = totalCountryEquipment + lostAmount;
		if (total > 0)
		{
			return (double)lostAmount / total;
		}
		return 0.0;
	}

	/// <summary>
	/// Sums the first entry of each country's fighter and bomber amounts together with the fifth
	/// employment group of its population.
	/// </summary>
	private void MergeFleets(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
	{
		foreach (var country in attackers)
		{
			_attack[0] += country.Population.EmploymentRatio.Amount(country.Population.Amount)[4];

			_attack[1] += country.ArmedForces.Fighters.Amount[0];
			_attack[2] += country.ArmedForces.Bombers.Amount[0];
		}
		foreach (var country in defenders)
		{
			_defense[0] += country.Population.EmploymentRatio.Amount(country.Population.Amount)[4];

			_defense[1] += country.ArmedForces.Fighters.Amount[0];
			_defense[2] += country.ArmedForces.Bombers.Amount[0];
		}
	}

	/// <summary>
	/// Both sides lose the smallest of the four personnel and fighter counts. For example, attack
	/// 50 personnel and 30 fighters against defense 40 and 20 loses 20 each, leaving attack 30/10
	/// and defense 20/0.
	/// </summary>
	private void FightersVsFighters()
	{
		var fightersAmountLost = Math.Min(_attack[0], Math.Min(_attack[1], Math.Min(_defense[0], _defense[1])));

		_attack[0] -= fightersAmountLost;
		_attack[1] -= fightersAmountLost;
		_defense[0] -= fightersAmountLost;
		_defense[1] -= fightersAmountLost;

		AttackUnitsLosses += fightersAmountLost;
		AttackLosses.Fighters.Amount[0] += fightersAmountLost;

		DefenseUnitsLosses += fightersAmountLost;
		DefenseLosses.Fighters.Amount[0] += fightersAmountLost;
	}

	/// <summary>
	/// Each side's fighters shoot down the other side's bombers in turn. Losses are capped by twice
	/// the interceptors' personnel and fighters, by half the bombers' personnel, and by the bomber
	/// count. Each downed bomber costs two personnel, and each pair of kills costs the interceptors
	/// one fighter and one person.
	/// </summary>
	private void FightersVsBombers()
	{
		// For example, attack personnel 10 and fighters 10 against defense personnel 30 and
		// bombers 20 gives min(20, 20, 15, 20) = 15. The defense loses 30 personnel and 15
		// bombers; the attack loses 7 of each, by integer division.
		var bombersLost = Math.Min(_attack[0] * 2, Math.Min(_attack[1] * 2, Math.Min(_defense[0] / 2, _defense[2])));
		_defense[0] -= bombersLost * 2;
		_defense[2] -= bombersLost;
		DefenseUnitsLosses += bombersLost * 2;
		DefenseLosses.Bombers.Amount[0] += bombersLost;
		_attack[0] -= bombersLost / 2;
		_attack[1] -= bombersLost / 2;
		AttackUnitsLosses += bombersLost / 2;
		AttackLosses.Fighters.Amount[0] += bombersLost / 2;

		bombersLost = Math.Min(_defense[0] * 2, Math.Min(_defense[1] * 2, Math.Min(_attack[0] / 2, _attack[2])));
		_attack[0] -= bombersLost * 2;
		_attack[2] -= bombersLost;
		AttackUnitsLosses += bombersLost * 2;
		AttackLosses.Bombers.Amount[0] += bombersLost;
		_defense[0] -= bombersLost / 2;
		_defense[1] -= bombersLost / 2;
		DefenseUnitsLosses += bombersLost / 2;
		DefenseLosses.Fighters.Amount[0] += bombersLost / 2;
	}

	private void ShouldBomb(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
	{
		// A side can drop up to one bomb per two personnel, limited by its remaining bombers. For
		// example, 10 personnel and 8 bombers give 5.
		_bomb[0] = Math.Min(_attack[0] / 2, _attack[2]);
		_bomb[1] = Math.Min(_defense[0] / 2, _defense[2]);

		if (_bomb[0] > 0 || _bomb[1] > 0)
		{
			Bomb(attackers, defenders);
		}
	}

	/// <summary>
	/// Attacker bombs fall on defending countries and defender bombs on attacking countries.
	/// Targets are taken in order of highest infrastructure, then smallest population, then
	/// smallest area. Each target takes as many remaining bombs as its developed area can absorb
	/// until the side's bomb count runs out.
	/// </summary>
	private void Bomb(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
	{
		LogEvent.LogAnEvent("Bombing", LogLevel.Info, this);
		// The sorted copies replace the parameters only inside this method; the caller's sequences
		// keep their order.
		defenders = defenders.OrderByDescending(c => c.Territory.InfrastructureLevel)
			.ThenBy(c => c.Population.Amount)
			.ThenBy(c => c.Territory.Area)
			.ToList();
		attackers = attackers.OrderByDescending(c => c.Territory.InfrastructureLevel)
			.ThenBy(c => c.Population.Amount)
			.ThenBy(c => c.Territory.Area)
			.ToList();
		ulong bombsDropped = 0;
		foreach (var country in defenders)
		{
			if (country.Territory.InfrastructureLevel > 0 && country.Population.Amount > 0 && bombsDropped < _bomb[0])
			{
				// `Area` is in square kilometres, so it is multiplied by 10^6 to get square
				// metres. The developed part is that area times `InfrastructureLevel` percent; for
				// example, 10 km² at level 50 gives 5,000,000 m².
				var areaInMeters = country.Territory.Area * 1000 * 1000;
				var bombsLeft = _bomb[0] - bombsDropped;
				var bombsLeftInMeters = bombsLeft * Constants.Constants.AreaOfImpactOfBomb;
				var infraLevelInMeters = areaInMeters * (country.Territory.InfrastructureLevel / 100);

				var infraInMetersToDestroy = Math.Min(bombsLeftInMeters, infraLevelInMeters);
				// Only whole bombs count, so the destroyed area is rounded down to a multiple of a
				// bomb's impact area before it is turned back into infrastructure percentage
				// points.
				var countryBombs = Math.Floor(infraInMetersToDestroy / Constants.Constants.AreaOfImpactOfBomb);
				infraInMetersToDestroy = countryBombs * Constants.Constants.AreaOfImpactOfBomb;
				var infraLevelDestroyed = (infraInMetersToDestroy / areaInMeters) * 100;

				// Protects against rounding pushing the loss past the current level: the level
				// drops to 0, and only what was left is recorded.
				if (infraLevelDestroyed > country.Territory.InfrastructureLevel)
				{
					LogEvent.LogAnEvent($"Infra decrease larger by {infraLevelDestroyed - country.Territory.InfrastructureLevel:0.000XXX}. Ignored", LogLevel.Warning, this);
					DestroyedDevelopmentDefenders += country.Territory.InfrastructureLevel;
					country.Territory.InfrastructureLevel = 0;
				}
				else
				{
					country.Territory.InfrastructureLevel -= infraLevelDestroyed;
					DestroyedDevelopmentDefenders += infraLevelDestroyed;
				}
				// Deaths equal population density per square metre times the destroyed area.
				ulong killedPeople = (ulong)((country.Population.Amount / areaInMeters) * infraInMetersToDestroy);
				DeadDefenderCivilians += killedPeople;
				country.Population.Remove(killedPeople);
				// Each bomb costs 0.02 personnel and 0.01 bombers, both rounded up per country.
				// For example, 150 bombs cost 3 personnel and 2 bombers, charged to the side that
				// dropped them.
				var bomberCost = 0.01;
				AttackUnitsLosses += (ulong)Math.Ceiling(countryBombs * 2 * bomberCost);
				_attack[0] -= (ulong)Math.Ceiling(countryBombs * 2 * bomberCost);
				AttackLosses.Bombers.Amount[0] += (ulong)Math.Ceiling(countryBombs * bomberCost);
				_attack[2] -= (ulong)Math.Ceiling(countryBombs * bomberCost);
				bombsDropped += (ulong)Math.Ceiling(countryBombs);
			}
		}
		// The counter is reset so the defenders' raids use their own `_bomb[1]` budget.
		bombsDropped = 0;
		foreach (var country in attackers)
		{
			if (country.Territory.InfrastructureLevel > 0 && country.Population.Amount > 0 && bombsDropped < _bomb[1])
			{
				var areaInMeters = country.Territory.Area * 1000 * 1000;
				var bombsLeft = _bomb[1] - bombsDropped;
				var bombsLeftInMeters = bombsLeft * Constants.Constants.AreaOfImpactOfBomb;
				var infraLevelInMeters = areaInMeters * (country.Territory.InfrastructureLevel / 100);

				var infraInMetersToDestroy = Math.Min(bombsLeftInMeters, infraLevelInMeters);
				var countryBombs = Math.Floor(infraInMetersToDestroy / Constants.Constants.AreaOfImpactOfBomb);
				infraInMetersToDestroy = countryBombs * Constants.Constants.AreaOfImpactOfBomb;
				var infraLevelDestroyed = (infraInMetersToDestroy / areaInMeters) * 100;
				if (infraLevelDestroyed > country.Territory.InfrastructureLevel)
				{
					LogEvent.LogAnEvent($"Infra decrease larger by {infraLevelDestroyed - country.Territory.InfrastructureLevel:0.000XXX}. Ignored", LogLevel.Warning, this);
					DestroyedDevelopmentAttackers += country.Territory.InfrastructureLevel;
					country.Territory.InfrastructureLevel = 0;
				}
				else
				{
					country.Territory.InfrastructureLevel -= infraLevelDestroyed;

					DestroyedDevelopmentAttackers += infraLevelDestroyed;
				}
				ulong killedPeople = (ulong)((country.Population.Amount / areaInMeters) * infraInMetersToDestroy);
				DeadAttackerCivilians += killedPeople;
				country.Population.Remove(killedPeople);
				var bomberCost = 0.01;
				DefenseUnitsLosses += (ulong)Math.Ceiling(countryBombs * 2 * bomberCost);
				_defense[0] -= (ulong)Math.Ceiling(countryBombs * 2 * bomberCost);
				DefenseLosses.Bombers.Amount[0] += (ulong)Math.Ceiling(countryBombs * bomberCost);
				_defense[2] -= (ulong)Math.Ceiling(countryBombs * bomberCost);
				bombsDropped += (ulong)Math.Ceiling(countryBombs);
			}
		}
	}
}
