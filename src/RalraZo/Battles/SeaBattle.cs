using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Linq;
using RalraZo.Countries;
using RalraZo.Equipments;
using CenturyLocalization;

namespace RalraZo.Battles
{
    /// <summary>
    /// Represents a sea battle between attacking and defending nations.
    /// </summary>
    public class SeaBattle : Battle
    {
        /// <summary>
        /// Each index keeps one meaning across the battle: 0 is marines, 1 to 3 are small, medium
        /// and large ships, matching the ship loop's i + 1 and a + 1 offsets.
        /// </summary>
        private readonly ulong[] _attack;  // Attacking forces: [Marines, Small ships, Medium ships, Large ships]
        private readonly ulong[] _defense; // Defending forces: [Marines, Small ships, Medium ships, Large ships]

        /// <summary>
        /// Initializes a new instance of the <see cref="SeaBattle"/> class using JSON serialization.
        /// </summary>
        /// <param name="type">The type of battle.</param>
        /// <param name="date">The date of the battle.</param>
        /// <param name="name">The name of the battle.</param>
        /// <param name="attackers">List of attacking nations.</param>
        /// <param name="defenders">List of defending nations.</param>
        /// <param name="attackUnitsLosses">Total units lost by attackers.</param>
        /// <param name="defenseUnitsLosses">Total units lost by defenders.</param>
        /// <param name="attackLosses">Attacker's military equipment losses.</param>
        /// <param name="defenseLosses">Defender's military equipment losses.</param>
        /// <param name="destroyedDevelopmentAttackers">Destroyed development by attackers.</param>
        /// <param name="destroyedDevelopmentDefenders">Destroyed development by defenders.</param>
        /// <param name="deadAttackerCivilians">Civilian casualties by attackers.</param>
        /// <param name="deadDefenderCivilians">Civilian casualties by defenders.</param>
        [JsonConstructor]
        public SeaBattle(
            BattleType type,
            DateTime date,
            string name,
            List<BattleContribution> attackers,
            List<BattleContribution> defenders,
            ulong attackUnitsLosses,
            ulong defenseUnitsLosses,
            MilitaryEquipment attackLosses,
            MilitaryEquipment defenseLosses,
            double destroyedDevelopmentAttackers,
            double destroyedDevelopmentDefenders,
            double deadAttackerCivilians,
            double deadDefenderCivilians
        ) : base(
            type,
            date,
            name,
            attackers,
            defenders,
            attackUnitsLosses,
            defenseUnitsLosses,
            attackLosses,
            defenseLosses,
            destroyedDevelopmentAttackers,
            destroyedDevelopmentDefenders,
            deadAttackerCivilians,
            deadDefenderCivilians
        )
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeaBattle"/> class for active gameplay.
        /// </summary>
        /// <param name="attackers">List of attacking nations.</param>
        /// <param name="defenders">List of defending nations.</param>
        /// <param name="date">The date of the battle.</param>
        public SeaBattle(
            IEnumerable<ICountry> attackers,
            IEnumerable<ICountry> defenders,
            DateTime date
        ) : base(
            attackers,
            defenders,
            date,
            BattleType.Sea
        )
        {
            // Only this gameplay constructor allocates the arrays; a battle built by the JSON
            // constructor leaves them null and must not rerun the fleet steps.
            _attack = new ulong[4];  // [Marines, Small ships, Medium ships, Large ships]
            _defense = new ulong[4]; // [Marines, Small ships, Medium ships, Large ships]

            // Order matters: fleets are pooled, then crewed, then fought, and only after that are
            // losses handed out to the countries.
            UniteFleets(attackers, defenders);
            // Each side is crewed on its own, so one side's marines never crew the other side's
            // ships.
            ManFleet(_attack);
            ManFleet(_defense);

            // Losses are counted into DefenseLosses and AttackLosses here; ProcessLosses depends
            // on them being complete.
            NavalAttackStage();
            ProcessLosses(attackers, defenders);
        }

        /// <summary>
        /// Returns +1 when defenders lost more weighted ships, -1 when attackers did, and 0 on a
        /// tie; the sign is the only thing that carries meaning.
        /// </summary>
        protected override int EquipmentAmountLost()
        {
            int contributionAmountGone = 0;

            // One large ship counts as 100 and one medium as 10 against a small ship's 1. For
            // example, 1 large lost against 50 small lost gives 100 - 50 = 50 in the defender's
            // favour.
            double scoreDiff = ((double)DefenseLosses.LargeShips.GetTotal() - AttackLosses.LargeShips.GetTotal()) * Globals.LargeShipScoreModifier
                               + ((double)DefenseLosses.MediumShips.GetTotal() - AttackLosses.MediumShips.GetTotal()) * Globals.MediumShipScoreModifier
                               + ((double)DefenseLosses.SmallShips.GetTotal() - AttackLosses.SmallShips.GetTotal()) * Globals.SmallShipScoreModifier;

            if (scoreDiff > 0)
                contributionAmountGone++;
            else if (scoreDiff < 0)
                contributionAmountGone--;

            return contributionAmountGone;
        }

        /// <summary>
        /// Calculates the overall percentage of losses suffered by the attackers and defenders in naval combat,
        /// specifically by comparing the percentages of ships lost relative to the total number of ships each party
        /// had across all participating countries.
        /// </summary>
        /// <param name="countries">List of participating 
        /// countries and data on lost equipment.</param>
        /// <returns>
        /// A positive integer if the defenders suffered higher losses relative to their fleet size than the attackers,
        /// indicating a likely attacker victory.
        /// A negative integer if the attackers suffered higher losses relative to their fleet size than the defenders,
        /// indicating a likely defender victory.
        /// Zero if the weighted loss percentages for both sides are equal.
        /// </returns>
        protected override int EquipmentPercentageLost(IEnumerable<ICountry> countries)
        {
            int contributionAmountGone = 0;

            // Each term is a loss share from 0 to 1, weighted 100, 10 and 1 like the raw count, so
            // a fleet's size no longer favours its side.
            double scoreDiff = (CalculateLargeShipsLossesPercentage(DefenseLosses.LargeShips.GetTotal(), Defenders.Select(o => o.CountryId), countries) - 
                                CalculateLargeShipsLossesPercentage(AttackLosses.LargeShips.GetTotal(), Attackers.Select(o => o.CountryId), countries)) * Globals.LargeShipScoreModifier
                               + (CalculateMediumShipsLossesPercentage(DefenseLosses.MediumShips.GetTotal(), Defenders.Select(o => o.CountryId), countries) -
                                  CalculateMediumShipsLossesPercentage(AttackLosses.MediumShips.GetTotal(), Attackers.Select(o => o.CountryId), countries)) * Globals.MediumShipScoreModifier
                               + (CalculateSmallShipsLossesPercentage(DefenseLosses.SmallShips.GetTotal(), Defenders.Select(o => o.CountryId), countries) -
                                  CalculateSmallShipsLossesPercentage(AttackLosses.SmallShips.GetTotal(), Attackers.Select(o => o.CountryId), countries)) * Globals.SmallShipScoreModifier;

            if (scoreDiff > 0)
                contributionAmountGone++;
            else if (scoreDiff < 0)
                contributionAmountGone--;

            return contributionAmountGone;
        }
        
        /// <summary>
        /// Returns lost / (lost + remaining) for a side's large ships; ids missing from countries
        /// add nothing.
        /// </summary>
        private double CalculateLargeShipsLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds,
            IEnumerable<ICountry> countries)
        {
            ulong totalShips = 0;
            foreach (int countryId in countryIds)
            {
                // Linear search per id; it finds only the first country with a matching Id.
                var country = countries.FirstOrDefault(x => x.Id == countryId);
                if (country != null)
                    totalShips += country.ArmedForces.LargeShips.GetTotal();
            }

            // Losses are added back because ArmedForces is expected to hold what survived. With 0
            // ships left and 0 lost, the share is 0 instead of a division by zero.
            if (totalShips + lostAmount > 0)
                return ((double)lostAmount / (totalShips + lostAmount));
            else
                return 0;
        }

        /// <summary>
        /// Same rule as the large-ship share, applied to medium ships.
        /// </summary>
        private double CalculateMediumShipsLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds,
            IEnumerable<ICountry> countries)
        {
            ulong totalShips = 0;
            foreach (int countryId in countryIds)
            {
                var country = countries.FirstOrDefault(x => x.Id == countryId);
                if (country != null)
                    totalShips += country.ArmedForces.MediumShips.GetTotal();
            }

            if (totalShips + lostAmount > 0)
                return ((double)lostAmount / (totalShips + lostAmount));
            else
                return 0;
        }

        /// <summary>
        /// Same rule as the large-ship share, applied to small ships.
        /// </summary>
        private double CalculateSmallShipsLossesPercentage(ulong lostAmount, IEnumerable<int> countryIds,
            IEnumerable<ICountry> countries)
        {
            ulong totalShips = 0;
            foreach (int countryId in countryIds)
            {
                var country = countries.FirstOrDefault(x => x.Id == countryId);
                if (country != null)
                    totalShips += country.ArmedForces.SmallShips.GetTotal();
            }

            if (totalShips + lostAmount > 0)
                return ((double)lostAmount / (totalShips + lostAmount));
            else
                return 0;
        }
        
        /// <summary>
        /// Unites the naval forces of all participating nations.
        /// </summary>
        /// <param name="attackers">List of attacking nations.</param>
        /// <param name="defenders">List of defending nations.</param>
        private void UniteFleets(IEnumerable<ICountry> attackers, IEnumerable<ICountry> defenders)
        {
            foreach (var attacker in attackers)
            {
                // Element [3] of the employment split is taken as the marine pool; only Amount[0]
                // of each ship stock counts as fielded ships.
                _attack[0] += attacker.Population.EmploymentRatio.Amount(attacker.Population.Amount)[3];
                _attack[1] += attacker.ArmedForces.SmallShips.Amount[0];
                _attack[2] += attacker.ArmedForces.MediumShips.Amount[0];
                _attack[3] += attacker.ArmedForces.LargeShips.Amount[0];
            }

            foreach (var defender in defenders)
            {
                _defense[0] += defender.Population.EmploymentRatio.Amount(defender.Population.Amount)[3];
                _defense[1] += defender.ArmedForces.SmallShips.Amount[0];
                _defense[2] += defender.ArmedForces.MediumShips.Amount[0];
                _defense[3] += defender.ArmedForces.LargeShips.Amount[0];
            }
        }

        /// <summary>
        /// Assigns marines and ships to the fleet based on availability.
        /// </summary>
        /// <param name="menAndEquipment">An array representing the marine and ship allocation.</param>
        private void ManFleet(ulong[] menAndEquipment)
        {
            // Calculate the maximum number of ships that can be crewed based on available marines
            ulong possibleSmallShips = Math.Min((ulong)(menAndEquipment[0] * 0.6) / Globals.SailorsPerSmallShip, menAndEquipment[1]);
            // Marines are split 60/30/10 across small, medium and large ships, at 100, 500 and
            // 2000 crew per ship. For example, 100,000 marines give at most 600 small, 60 medium
            // and 5 large ships, capped by the hulls on hand.
            ulong possibleMediumShips = Math.Min((ulong)(menAndEquipment[0] * 0.3) / Globals.SailorsPerMediumShip, menAndEquipment[2]);
            ulong possibleLargeShips = Math.Min((ulong)(menAndEquipment[0] * 0.1) / Globals.SailorsPerLargeShip, menAndEquipment[3]);
            
            // Calculate the number of marines left after assigning marines to the maximum possible number of ships
            ulong marinesLeft = menAndEquipment[0] - possibleSmallShips * Globals.SailorsPerSmallShip - possibleMediumShips * Globals.SailorsPerMediumShip -
                                possibleLargeShips * Globals.SailorsPerLargeShip;
            // Each first-pass count is capped by its own hull count, so these subtractions cannot
            // go below zero.
            ulong shipsLeftSmall = menAndEquipment[1] - possibleSmallShips;
            ulong shipsLeftMedium = menAndEquipment[2] - possibleMediumShips;
            ulong shipsLeftLarge = menAndEquipment[3] - possibleLargeShips;

            // Determine the maximum possible number of ships after assigning additional marines ad hoc
            ulong realSmallShips = Math.Min(marinesLeft / Globals.SailorsPerSmallShip, shipsLeftSmall);
            ulong realSmallShipsToMarines = realSmallShips * Globals.SailorsPerSmallShip;
            ulong realMediumShips = Math.Min((marinesLeft - realSmallShipsToMarines) / Globals.SailorsPerMediumShip, shipsLeftMedium);
            ulong realMediumShipsToMarines = realMediumShips * Globals.SailorsPerMediumShip;
            ulong realLargeShips = Math.Min((marinesLeft - realSmallShipsToMarines - realMediumShipsToMarines) / Globals.SailorsPerLargeShip,
                shipsLeftLarge);
            ulong realLargeShipsToMarines = realLargeShips * Globals.SailorsPerLargeShip;

            // Update the marines and ships based on the new allocations
            menAndEquipment[0] = realSmallShipsToMarines + realMediumShipsToMarines + realLargeShipsToMarines +
                possibleSmallShips * Globals.SailorsPerSmallShip +
                possibleMediumShips * Globals.SailorsPerMediumShip + possibleLargeShips * Globals.SailorsPerLargeShip;
            menAndEquipment[1] = realSmallShips + possibleSmallShips;
            menAndEquipment[2] = realMediumShips + possibleMediumShips;
            menAndEquipment[3] = realLargeShips + possibleLargeShips;
        }

        /// <summary>
        /// Represents the Naval Attack Stage of the battle.
        /// Calculates the damages that both fleets can exert on each other within a day
        /// and applies the losses to each of the fleets involved.
        /// </summary>
        private void NavalAttackStage()
        {
            // Arrays to track ship losses (small, medium, large)
            ulong[] defenderShipsLost = { 0, 0, 0 };
            ulong[] attackerShipsLost = { 0, 0, 0 };
            
            // Fighting proceeds along the same strategy from the smallest (small ships)
            // ensuring it is the most efficient and hits least-used equipment
            for (int i = 0; i < 3; i++)
            {
                // The round repeats only while the inner pass inflicted losses, so a round that
                // leaves both sides unchanged stops the loop.
                bool nonequilibrium = true;

                // Defense and attack strength of each ship, and the marines it carries: small,
                // medium, large
                ulong[] defensePerShip = { Globals.DefenseSmallShip, Globals.DefenseMediumShip, Globals.DefenseLargeShip };
                ulong[] attackPerShip = { Globals.AttackSmallShip, Globals.AttackMediumShip, Globals.AttackLargeShip };
                ulong[] marinesPerShip = { Globals.SailorsPerSmallShip, Globals.SailorsPerMediumShip, Globals.SailorsPerLargeShip };
                
                // Each attacker class in turn, smallest first, fights until it is gone or nothing
                // more changes.
                while (_attack[i + 1] >= 1 && nonequilibrium == true)
                {
                    nonequilibrium = false;
                    // Loop through each type of defending ships (small, medium, large)
                    for (int a = 0; a < 3; a++)
                    {
                        // Check if the defender has ships of the current type
                        if (_defense[a + 1] >= 1)
                        {
                            // Attacker aims the most superior ships to inflict damage

                            // Calculate the primary (double) damage as the minimum of:
                            // In which case not all of the enemy force is destroyed: defending ships * armor per ship, 
                            // In which case the attacking forces destroys all of the enemy force: attacking ships * attacking armor per ship
                            // And then divide by the enemy's armor per ship
                            double defenderShipsDestroyed = Math.Min((double)_defense[a + 1] * defensePerShip[a], (double)(_attack[i + 1] * attackPerShip[i])) / defensePerShip[a];

                            // Calculate the secondary (double) damage from defenders to attackers:
                            // In which case not all of the ATTACKING force is destroyed: attacking ships * attacking armor per ship, 
                            // In which case the ATTACKING force destroys all of the DEFENDING force: defending ships * defending armor per ship
                            // And then divide by the attacking armor per ship
                            double attackerShipsDestroyed = Math.Min((double)_attack[i + 1] * defensePerShip[i], (double)(_defense[a + 1] * attackPerShip[a])) / defensePerShip[i];
                            
                            // Apply casualties to both attacker and defender
                            _defense[a + 1] -= (ulong)defenderShipsDestroyed;
                            // Casting to ulong truncates, so fractional ships are never lost; a
                            // round that sinks less than one whole ship ends the fight.
                            _attack[i + 1] -= (ulong)attackerShipsDestroyed;
                            
                            // Update total casualties for this battle stage as units * marines per ship
                            DefenseUnitsLosses = checked(DefenseUnitsLosses + (ulong)defenderShipsDestroyed * marinesPerShip[a]);
                            defenderShipsLost[a] += (ulong)defenderShipsDestroyed;
                            AttackUnitsLosses = checked(AttackUnitsLosses + (ulong)attackerShipsDestroyed * marinesPerShip[i]);
                            attackerShipsLost[i] += (ulong)attackerShipsDestroyed;
                        }
                    }
                }
            }

            // Update the military equipment losses for the defenders and attackers
            DefenseLosses.SmallShips.Amount[0] += defenderShipsLost[0];
            DefenseLosses.MediumShips.Amount[0] += defenderShipsLost[1];
            DefenseLosses.LargeShips.Amount[0] += defenderShipsLost[2];

            AttackLosses.SmallShips.Amount[0] += attackerShipsLost[0];
            AttackLosses.MediumShips.Amount[0] += attackerShipsLost[1];
            AttackLosses.LargeShips.Amount[0] += attackerShipsLost[2];
        }
    }
}
