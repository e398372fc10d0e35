/*
 * Simulates a land battle between two groups of countries when it is constructed, and records the
 * results on the Battle base. The constructor pools each side's men, infantry equipment and tanks
 * into two three-slot arrays. It trims them to what can be crewed, then runs a paired exchange
 * followed by a remainder exchange. Both exchanges add to the unit and equipment loss totals. It
 * then strips infrastructure and civilians from the side the base score picks, and finally calls
 * ProcessLosses. The two overrides turn the recorded losses into -1, 0 or +1 by comparing raw
 * counts or loss shares.
 */
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.Equipments;
using System;
using System.Collections.Generic;
using System.Linq;
using static RalraZo.Globals;

namespace Century.Library.Implementations
{
    /// <summary>
    /// an instance that represents the land battle
    /// </summary>
    public class LandBattle : Battle
    {
        /// <summary>
        /// creates an instance of the land battle type
        /// </summary>
        /// <param name="type">the type of the battle</param>
        /// <param name="date">the date the battle happened</param>
        /// <param name="name">the name of the battle</param>
        /// <param name="attackers">list of all the attacking countries from all the sides</param>
        /// <param name="defenders">list of all the defending countries from all the sides</param>
        /// <param name="attackUnitsLosses">total number of units the attackers lost</param>
        /// <param name="defenseUnitsLosses">total number of units the defenders lost</param>
        /// <param name="attackLosses">what and how much the attackers lost throughout the battle</param>
        /// <param name="defenseLosses">what adn how much the defenders lost throughout the battle</param>
        /// <param name="destroyedDevelopmentAttackers">the amount of loss of developemnt of the attackers</param>
        /// <param name="destroyedDevelopmentDefenders">the amount of loss of development of the defenders</param>
        /// <param name="deadAttackerCivilians">the amount of civilian deaths on the attackers</param>
        /// <param name="deadDefenderCivilians">the amount of civilian deaths on the defenders</param>
        [System.Text.Json.Serialization.JsonConstructor]
        public LandBattle(BattleType type, DateTime date, string name, List<BattleContribution> attackers, List<BattleContribution> defenders, ulong attackUnitsLosses, ulong defenseUnitsLosses, MilitaryEquipment attackLosses, MilitaryEquipment defenseLosses, double destroyedDevelopmentAttackers, double destroyedDevelopmentDefenders, double deadAttackerCivilians, double deadDefenderCivilians)
            : base(type, date, name, attackers, defenders, attackUnitsLosses, defenseUnitsLosses, attackLosses, defenseLosses, destroyedDevelopmentAttackers, destroyedDevelopmentDefenders, deadAttackerCivilians, deadDefenderCivilians)
        {
        }

        /// <summary>
        /// creates an instance of the land battle type
        /// </summary>
        /// <param name="attackers">the array of all the attacker countries</param>
        /// <param name="defenders">the array of all the defender countries</param>
        public LandBattle(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders, DateTime date) : base(attackers, defenders, date, BattleType.Land)
        {
            // Both arrays start at zero because JoinArmies adds into them, so they must exist
            // before it runs. The steps below depend on their order: pool, crew, paired fight,
            // remainder fight, development damage, then losses.
            _attack = new ulong[3];
            _defense = new ulong[3];

            JoinArmies(attackers, defenders);
            EquipTroops(_attack);
            EquipTroops(_defense);
            FightWithRatios();
            FightRemainder();
            DecreaseDevelopment(attackers, defenders);
            ProcessLosses(attackers, defenders);
        }

        /// <summary>
        /// Slot 0 holds men, slot 1 infantry equipment and slot 2 tanks. Only the array reference
        /// is readonly. The contents are summed by JoinArmies, capped by EquipTroops and reduced by
        /// both fight methods.
        /// </summary>
        private readonly ulong[] _attack;
        private readonly ulong[] _defense;

        /// <summary>
        /// calculate the amount of equipment lost between the two nations
        /// </summary>
        protected override int EquipmentAmountLost()
        {
            // The result is +1 when defenders lost more weighted equipment, -1 when attackers did,
            // and 0 on a tie.
            int militaryStrength = 0;
            // Each tank counts as ten infantry equipment. Casting to double first lets the
            // difference go negative instead of wrapping as ulong. For example, defenders losing 3
            // tanks and 20 gear against attackers losing 1 tank and 50 gear gives (3-1)*10 +
            // (20-50) = -10, so the result is -1.
            var tankDifference = ((double)DefenseLosses.Tanks.GetTotal() - (double)AttackLosses.Tanks.GetTotal()) * 10;
            var infantryEquipmentDifference = (double)DefenseLosses.InfantryEquipment.GetTotal() - (double)AttackLosses.InfantryEquipment.GetTotal();

            if (tankDifference + infantryEquipmentDifference > 0)
            {
                militaryStrength++;
            }
            else if (tankDifference + infantryEquipmentDifference < 0)
            {
                militaryStrength--;
            }

            return militaryStrength;
        }

        /// <summary>
        /// calculate the percentage of equipment lost between the two
        /// </summary>
        protected override int EquipmentPercentageLost(IEnumerable<ICountry> countries)
        {
            int militaryStrength = 0;

            // Works like EquipmentAmountLost but on shares lost rather than raw counts, so a small
            // side losing most of its tanks can outweigh a large side losing more units. Each
            // side's country ids come from the base contribution lists and are matched against the
            // passed countries.
            var defenseLostTankPercentage = CalculateTankLossesPercentage(DefenseLosses.Tanks.GetTotal(), Defenders.Select(o => o.CountryId), countries);
            var attackLostTankPercentage = CalculateTankLossesPercentage(AttackLosses.Tanks.GetTotal(), Attackers.Select(o => o.CountryId), countries);

            // Tank shares get the same tenfold weight as in EquipmentAmountLost before they are
            // added to the infantry share difference.
            var defenseTankSum = (defenseLostTankPercentage - attackLostTankPercentage) * 10;

            var defenseLostInfantryEquipmentPercentage = CalculateInfantryEquipmentLossesPercentage(DefenseLosses.InfantryEquipment.GetTotal(), Defenders.Select(o => o.CountryId), countries);
            var attackLostInfantryEquipmentPercentage = CalculateInfantryEquipmentLossesPercentage(AttackLosses.InfantryEquipment.GetTotal(), Attackers.Select(o => o.CountryId), countries);

            var defenseSum = defenseLostInfantryEquipmentPercentage - attackLostInfantryEquipmentPercentage;

            if (defenseTankSum + defenseSum > 0)
            {
                militaryStrength++;
            }
            else if (defenseTankSum + defenseSum < 0)
            {
                militaryStrength--;
            }

            return militaryStrength;
        }

        /// <summary>
        /// Sums the current infantry equipment of the listed countries and returns lost / (held +
        /// lost). For example, 20 lost with 80 still held gives 0.2. Every id is expected to match
        /// a country in countries, since the lookup result is dereferenced directly.
        /// </summary>
        private double CalculateInfantryEquipmentLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds, IEnumerable<ICountry> countries)
        {
            ulong totalAmount = 0;
            foreach (var countryId in countryIds)
            {
                var country = countries.FirstOrDefault(x => x.Id == countryId);
                totalAmount += country.ArmedForces.InfantryEquipment.GetTotal();
            }

            // When nothing is held and nothing was lost, the method returns 0 rather than dividing
            // by zero.
            if (totalAmount + lostAmount > 0)
            {
                return (double)lostAmount / (totalAmount + lostAmount);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same calculation as the infantry version, applied to tank totals.
        /// </summary>
        private double CalculateTankLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds, IEnumerable<ICountry> countries)
        {
            ulong totalAmount = 0;
            foreach (var countryId in countryIds)
            {
                var country = countries.FirstOrDefault(x => x.Id == countryId);
                totalAmount += country.ArmedForces.Tanks.GetTotal();
            }

            if (totalAmount + lostAmount > 0)
            {
                return (double)lostAmount / (totalAmount + lostAmount);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Men come from the third entry of each country's employment breakdown, and equipment from
        /// the first entry of its Amount arrays. All of these are summed per side.
        /// </summary>
        private void JoinArmies(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
        {
            foreach (var attacker in attackers)
            {
                _attack[0] += attacker.Population.EmploymentRatio.Amount(attacker.Population.Amount)[2];
                _attack[1] += attacker.ArmedForces.InfantryEquipment.Amount[0];
                _attack[2] += attacker.ArmedForces.Tanks.Amount[0];
            }

            foreach (var defender in defenders)
            {
                _defense[0] += defender.Population.EmploymentRatio.Amount(defender.Population.Amount)[2];
                _defense[1] += defender.ArmedForces.InfantryEquipment.Amount[0];
                _defense[2] += defender.ArmedForces.Tanks.Amount[0];
            }
        }

        /// <summary>
        /// Caps men and equipment to what can be fielded together. A first pass gives up to 90% of
        /// men one infantry kit each and up to 10% of men to tanks at four per tank. A second pass
        /// hands leftover men to leftover kits, then to leftover tanks. For example, 1000 men, 500
        /// kits and 50 tanks: 500 kits are used, 25 tanks take 100 men, then the remaining 400 men
        /// crew 25 more tanks, giving 700 men, 500 kits and 50 tanks.
        /// </summary>
        private void EquipTroops(ulong[] menAndEquipment)
        {
            ulong infantryEquipmentDivider = 1;
            ulong infantryEquipped = (ulong)Math.Min(menAndEquipment[0] / infantryEquipmentDivider * 0.9, menAndEquipment[1]);
            var infantrySum = infantryEquipped;

            ulong tankEquipmentDivider = 4;
            // The integer division by 4 happens before the 10% factor, so 1003 men gives 250 * 0.1
            // = 25 tanks at most.
            ulong tankEquipped = (ulong)Math.Min(menAndEquipment[0] / tankEquipmentDivider * 0.1, menAndEquipment[2]);
            var tankSum = (tankEquipped * 4);

            // Both first-pass shares together stay within the men available, so this subtraction
            // does not wrap.
            var remainingMen = menAndEquipment[0] - infantrySum - tankSum;
            var remainingInfantryEquipment = menAndEquipment[1] - infantryEquipped;
            var remainingTanks = menAndEquipment[2] - tankEquipped;

            var remainingInfantryEquipped = Math.Min(remainingMen / infantryEquipmentDivider, remainingInfantryEquipment);
            var remainingInfantry = remainingInfantryEquipped;

            // Men already given kits are taken out before tanks are crewed, so infantry has
            // priority for the leftovers.
            var remainingTanksEquipped = Math.Min((remainingMen - remainingInfantry) / 4, remainingTanks);
            var remainingTankSum = remainingTanksEquipped * 4;

            // Men, kits and tanks that could not be matched are dropped from the array and take no
            // part in the fighting.
            menAndEquipment[0] = infantrySum + remainingInfantry + tankSum + remainingTankSum;
            menAndEquipment[1] = infantryEquipped + remainingInfantryEquipped;
            menAndEquipment[2] = tankEquipped + remainingTanksEquipped;
        }
        /// <summary>
        /// Fights out what is left after FightWithRatios. Each attacker unit type (i: 0 infantry, 1
        /// tank) meets each defender type (k) that still has at least one unit. Both sides'
        /// destroyed units are added to the equipment losses, and soldier losses are scaled by
        /// lossRatio.
        /// </summary>
        private void FightRemainder()
        {
            var defResults = new ulong[2];
            var attResults = new ulong[2];

            for (var i = 0; i < 2; i++)
            {
                bool firstPass = true;
                List<double> defenders = new List<double>
            {
               Constants.Constants.DefenseWeapons,
               Constants.Constants.DefenseTank
            };
                List<double> attackers = new List<double>
            {
               Constants.Constants.AttackWeapons,
               Constants.Constants.AttackTank
            };
                List<uint> lossRatio = new List<uint>
            {
               SoldiersPerWeapons, SoldiersPerTank
            };

                // firstPass ends the loop after one pass, so each attacker type trades blows with
                // each defender type only once.
                while (_attack[i + 1] >= 1 && firstPass)
                {
                    for (var k = 0; k < 2; k++)
                    {
                        if (_defense[k + 1] >= 1)
                        {
                            // Defender units of type k destroyed equal the attacker's firepower
                            // capped by the defenders' total defense, divided by that defense
                            // value, so the result never exceeds what defenders have. For example,
                            // 10 tanks with defense value 2 against 30 infantry with attack value
                            // 1 give min(20, 30) / 2 = 10.
                            var strikeDef = Math.Min(_defense[k + 1] * defenders[k], _attack[i + 1] * attackers[i]) / defenders[k];

                            // Attacker losses mirror the defender calculation, using the attacker
                            // type's own defense value, and are likewise capped at the attacker's
                            // current count. The casts below drop any fractional unit.
                            var strikeAtt = Math.Min(_attack[i + 1] * defenders[i], _defense[k + 1] * attackers[k]) / defenders[i];
                            _defense[k + 1] -= (ulong)strikeDef;
                            _attack[i + 1] -= (ulong)strikeAtt;
                            // Soldier losses are counted here, but slot 0 of the arrays is not
                            // reduced in this method.
                            DefenseUnitsLosses += (ulong)strikeDef * lossRatio[k];
                            defResults[k] += (ulong)strikeDef;
                            AttackUnitsLosses += (ulong)strikeAtt * lossRatio[i];
                            attResults[i] += (ulong)strikeAtt;
                        }
                    }
                    firstPass = false;
                }

            }

            // The per-type totals from both attacker passes are added to the loss records only
            // once, after all exchanges.
            DefenseLosses.InfantryEquipment.Amount[0] += defResults[0];
            DefenseLosses.Tanks.Amount[0] += defResults[1];

            AttackLosses.InfantryEquipment.Amount[0] += attResults[0];
            AttackLosses.Tanks.Amount[0] += attResults[1];
        }

        /// <summary>
        /// Trades equal numbers of units between the sides: the tanks each side can pair with 10%
        /// of its infantry count, and the infantry it can pair with 90% of its tank count. The
        /// smaller side's figure is removed from both sides, with soldiers lost per lossRatio.
        /// </summary>
        private void FightWithRatios()
        {
            var defResults = new ulong[2];
            var attResults = new ulong[2];

            List<uint> lossRatio = new List<uint>
            {
            SoldiersPerWeapons, SoldiersPerTank
            };

            double infantryShareOfTanks = 0.9;
            double tankShareOfInfantry = 0.1;

            // Example: attack with 1000 kits and 50 tanks against defense with 400 kits and 100
            // tanks. Attack pairs min(100, 50) = 50 tanks and defense pairs min(40, 100) = 40, so
            // 40 tanks are traded. Infantry pairs min(1000, 45) = 45 against min(400, 90) = 90, so
            // 45 kits are traded.
            var attackTanksPaired = Math.Min(_attack[1] * tankShareOfInfantry, _attack[2]);
            var defenseTanksPaired = Math.Min(_defense[1] * tankShareOfInfantry, _defense[2]);


            var tanksTraded = Math.Min(attackTanksPaired, defenseTanksPaired);


            var attackInfantryPaired = Math.Min(_attack[1], _attack[2] * infantryShareOfTanks);
            var defenseInfantryPaired = Math.Min(_defense[1], _defense[2] * infantryShareOfTanks);


            var infantryTraded = Math.Min(attackInfantryPaired, defenseInfantryPaired);

            // Both sides lose the same counts, so this exchange alone never favours either side in
            // EquipmentAmountLost.
            _defense[0] -= (ulong)infantryTraded * lossRatio[0];
            _defense[0] -= (ulong)tanksTraded * lossRatio[1];
            _defense[1] -= (ulong)infantryTraded;
            _defense[2] -= (ulong)tanksTraded;

            _attack[0] -= (ulong)infantryTraded * lossRatio[0];
            _attack[0] -= (ulong)tanksTraded * lossRatio[1];
            _attack[1] -= (ulong)infantryTraded;
            _attack[2] -= (ulong)tanksTraded;

            DefenseUnitsLosses += (ulong)infantryTraded * lossRatio[0];
            DefenseUnitsLosses += (ulong)tanksTraded * lossRatio[1];

            defResults[0] += (ulong)infantryTraded;
            defResults[1] += (ulong)tanksTraded;

            AttackUnitsLosses += (ulong)infantryTraded * lossRatio[0];
            AttackUnitsLosses += (ulong)tanksTraded * lossRatio[1];

            attResults[0] += (ulong)infantryTraded;
            attResults[1] += (ulong)tanksTraded;

            // These additions come before FightRemainder adds its own, so the loss records hold
            // the sum of both exchanges.
            DefenseLosses.InfantryEquipment.Amount[0] += defResults[0];
            DefenseLosses.Tanks.Amount[0] += defResults[1];

            AttackLosses.InfantryEquipment.Amount[0] += attResults[0];
            AttackLosses.Tanks.Amount[0] += attResults[1];

        }

        /// <summary>
        /// Uses the base score to damage one side. Above 1 the defenders are hit, below -1 the
        /// attackers are hit, and anything from -1 to 1 changes nothing.
        /// </summary>
        private void DecreaseDevelopment(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
        {
            var score = GetScore(attackers, defenders);
            // Countries with the highest infrastructure are hit first, and among equals the one
            // with the smaller population goes first. Only the local sequences are reordered.
            defenders = defenders.OrderByDescending(c => c.Territory.InfrastructureLevel).ThenBy(c => c.Population.Amount).ToList();
            attackers = attackers.OrderByDescending(c => c.Territory.InfrastructureLevel).ThenBy(c => c.Population.Amount).ToList();
            if (score > 1)
            {
                // The full score is recorded even when fewer countries can actually take a hit.
                DestroyedDevelopmentDefenders += score;
                var changedAmount = 0;
                var swept = false;
                // The swept flag limits this to one sweep. Each country takes at most one hit, so
                // the damage applied can be less than the score.
                while (changedAmount < score && !swept)
                {
                    foreach (var defender in defenders)
                    {
                        // A country qualifies only if losing one Area-th of its infrastructure and
                        // of its civilians (the first two employment shares times population)
                        // leaves both still above zero.
                        if (defender.Territory.InfrastructureLevel - (defender.Territory.InfrastructureLevel / defender.Territory.Area) > 0 &&
                            ((defender.Population.EmploymentRatio.Percentages[0] + defender.Population.EmploymentRatio.Percentages[1]) * defender.Population.Amount) -
                            (((defender.Population.EmploymentRatio.Percentages[0] + defender.Population.EmploymentRatio.Percentages[1]) * defender.Population.Amount) / (decimal)defender.Territory.Area) > 0
                            && changedAmount < score)
                        {
                            // One hit removes InfrastructureLevel / Area. For example, level 10 on
                            // area 5 drops to 8. With 1000 civilians, 200 die and are removed from
                            // the population.
                            defender.Territory.InfrastructureLevel -= defender.Territory.InfrastructureLevel / defender.Territory.Area;
                            decimal affectedPopulation = ((defender.Population.EmploymentRatio.Percentages[0] + defender.Population.EmploymentRatio.Percentages[1]) * defender.Population.Amount) / (decimal)defender.Territory.Area;
                            DeadDefenderCivilians += (double)affectedPopulation;
                            defender.Population.Remove(affectedPopulation);
                            changedAmount++;
                        }
                    }
                    swept = true;
                }
            }
            else if (score < -1)
            {
                // The negative score is made positive, so -3 allows up to three attacker hits
                // under the same one-sweep rule as the defender branch.
                score = Math.Abs(score);
                DestroyedDevelopmentAttackers += score;
                var changedAmount = 0;
                var swept = false;
                while (changedAmount < score && !swept)
                {
                    foreach (var attacker in attackers)
                    {
                        if (attacker.Territory.InfrastructureLevel - (attacker.Territory.InfrastructureLevel / attacker.Territory.Area) > 0 &&
                            ((attacker.Population.EmploymentRatio.Percentages[0] + attacker.Population.EmploymentRatio.Percentages[1]) * attacker.Population.Amount) -
                            (((attacker.Population.EmploymentRatio.Percentages[0] + attacker.Population.EmploymentRatio.Percentages[1]) * attacker.Population.Amount) / (decimal)attacker.Territory.Area) > 0
                            && changedAmount < score)
                        {
                            // Attacker damage uses the same per-Area reduction as the defenders,
                            // and the deaths are added to DeadAttackerCivilians.
                            attacker.Territory.InfrastructureLevel -= attacker.Territory.InfrastructureLevel / attacker.Territory.Area;
                            decimal affectedPopulation = ((attacker.Population.EmploymentRatio.Percentages[0] + attacker.Population.EmploymentRatio.Percentages[1]) * attacker.Population.Amount) / (decimal)attacker.Territory.Area;
                            DeadAttackerCivilians += (double)affectedPopulation;
                            attacker.Population.Remove(affectedPopulation);
                            changedAmount++;
                        }
                    }

                    swept = true;

                }
            }


        }
    }
}
