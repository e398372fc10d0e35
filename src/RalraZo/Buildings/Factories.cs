/*
 * Tracks how many factories of each equipment type a province has and turns them into daily
 * equipment output and money costs. Each array is indexed by EquipmentType: Amount holds factory
 * counts, Models picks which model slot of each armed-forces category receives output, and
 * HowMuchBuilt carries fractional production from one day to the next. AdvanceDay and
 * GetDailyCosts first move people between employed and unemployed to match the workers the
 * factories need, then scale output or cost by the employed share. Build, Destroy and
 * RemoveRandomPart change the counts, while the CanBuild and CanDestroy methods only report limits
 * from money or current counts.
 */
using System.Linq;
using System;
using System.Text.Json.Serialization;
using RalraZo.Equipments;
using RalraZo.Populations;
using RalraZo.Logging;

namespace RalraZo.Buildings
{
    public class Factories
    {
        /// <summary>
        /// Factory count per equipment type, indexed by (int)EquipmentType; sums over it use
        /// checked arithmetic, so a total beyond ulong range raises OverflowException.
        /// </summary>
        public ulong[] Amount { get; set; }

        /// <summary>
        /// Fractional units produced but not yet delivered, per equipment type; Output is the only
        /// method that changes it and leaves each entry below one unit, and the protected setter
        /// leaves the JSON constructor as the outside way to fill it.
        /// </summary>
        [JsonPropertyName("HowMuchBuilt")]
        public double[] HowMuchBuilt { get; protected set; }

        /// <summary>
        /// Per equipment type, the index of the slot in the matching armed-forces Amount array that
        /// AdvanceDay adds output to; as a byte it can name slots 0 to 255 only.
        /// </summary>
        public byte[] Models { get; set; }

        public Factories()
        {
	        // Array lengths follow the number of EquipmentType names, so adding an enum member
	        // grows all three arrays together.
	        int length = Enum.GetNames(typeof(EquipmentType)).Length;
            Amount = new ulong[length];
            HowMuchBuilt = new double[length];
            Models = new byte[length];
        }

        [JsonConstructor]
        public Factories(ulong[] amount, double[] howMuchBuilt, byte[] models)
        {
            // Arrays missing from saved data become zero-filled arrays of enum length; arrays that
            // are present are taken as they are, with no length check.
            Amount = amount ?? new ulong[Enum.GetNames(typeof(EquipmentType)).Length];
            HowMuchBuilt = howMuchBuilt ?? new double[Enum.GetNames(typeof(EquipmentType)).Length];
            Models = models ?? new byte[Enum.GetNames(typeof(EquipmentType)).Length];
        }

        /// <summary>
        /// Removes a random share of each factory count and returns the removed counts per type;
        /// what is left plus what is returned equals the previous count.
        /// </summary>
        public ulong[] RemoveRandomPart()
        {
	        int length = Amount.Length;
	        ulong[] returnvalue = new ulong[length];
            for (int i = 0; i < length; i++)
            {
		        if (Amount[i] > 0)
		        {
			        // Random.Next excludes its upper bound, so adding one lets the draw range from
			        // none to all factories of the type, e.g. 3 factories gives 0 to 3.
			        returnvalue[i] = (ulong)Globals.Rnd.Next(0, (int)Amount[i] + 1);
			        Amount[i] -= returnvalue[i];
		        }
		        else
		        {
			        returnvalue[i] = 0;
		        }
	        }
	        return returnvalue;
        }

        /// <summary>
        ///  Get the daily money costs for the specified Factories in this province.
        ///  Calling this method modifies the amount, because not enough workers means the factory works slower.
        /// </summary>
        public double GetDailyCosts(Population population)
        {
            if (population == null) throw new ArgumentNullException("population argument is null in Factories GetDailyCosts");

            // Rebalancing runs before employed is read, so the cost reflects staff after hiring or
            // layoffs; the population is changed as a side effect.
            AdjustEmployedPopulation(population);
            ulong employed = GetEmployedWorkers(population);
            // No employed workers or no factories means zero cost; the factory-total check also
            // keeps the later division off a zero factory total.
            if (employed > 0)
            {
                if (Amount.Aggregate((a, c) => checked(a + c)) > 0)
                {
                    // Share of needed workers that are employed; e.g. 4 factories needing 100
                    // workers each with 300 employed gives 0.75, and the cost is 4 times
                    // DailyFactoryCosts times 0.75.
                    double employedPercentage = employed / (double)GetNeededWorkers();
                    // Just an approximation until real values are available.
                    return Amount.Aggregate((a, c) => checked(a + c)) * Globals.DailyFactoryCosts * employedPercentage;
                }
            }
            return 0;
        }

        private ulong GetNeededWorkers()
        {
            // Each factory needs WorkersPerFactory workers; the checked sum throws OverflowException
            // instead of wrapping around.
            return Amount.Aggregate((a, c) => checked(a + c)) * Globals.WorkersPerFactory;
        }

        /// <summary>
        /// The employed and unemployed counts come from splitting the population total by its
        /// employment ratio and picking the EmploymentStatus index.
        /// </summary>
        private static ulong GetEmployedWorkers(Population population)
        {
            return population.EmploymentRatio.Amount(population.Amount)[(int)EmploymentStatus.Employed];
        }

        private static ulong GetUnemployedWorkers(Population population)
        {
            return population.EmploymentRatio.Amount(population.Amount)[(int)EmploymentStatus.Unemployed];
        }

        /// <summary>
        /// Moves people so employed approaches the factories' need: hiring is capped by the
        /// unemployed pool, e.g. need 500, employed 300, unemployed 50 moves 50, while surplus
        /// staff go back to unemployed. Both checks compare the same pre-move counts, so at most
        /// one branch runs.
        /// </summary>
        private void AdjustEmployedPopulation(Population population)
        {
            ulong employed = GetEmployedWorkers(population);
            ulong unemployed = GetUnemployedWorkers(population);
            ulong needed = GetNeededWorkers();
            // Try to employ more people if possible and needed.
            if (employed < needed)
            {
                ulong workersToEmploy = Math.Min(needed - employed, unemployed);
                population.Move(workersToEmploy, Population.Attribute.Employment, (int)EmploymentStatus.Unemployed, (int)EmploymentStatus.Employed);
            }
            // Lay people off if too many are employed.
            if (needed < employed)
                population.Move(employed - needed, Population.Attribute.Employment, (int)EmploymentStatus.Employed, (int)EmploymentStatus.Unemployed);
        }

        /// <summary>
        /// Advances the building process of the current factories.
        /// </summary>
        /// <param name="armedForces">The specified armed forces.</param>
        /// <param name="population">The specified population.</param>
        /// <exception cref="System.ArgumentNullException">
        /// armedForces argument is null in Factories advanceDay
        /// or
        /// population argument is null in Factories AdvanceDay
        /// </exception>
        public void AdvanceDay(MilitaryEquipment armedForces, Population population)
        {
            if (population == null) throw new ArgumentNullException("population argument is null in Factories AdvanceDay");
            if (armedForces == null) throw new ArgumentNullException("armedForces argument is null in Factories AdvanceDay");

            AdjustEmployedPopulation(population);
            // Needed and employed are read after rebalancing so Output sees the new staff level.
            ulong needed = GetNeededWorkers();
            ulong employed = GetEmployedWorkers(population);
            if (employed > 0)
            {
                if (Amount.Aggregate((a, c) => checked(a + c)) > 0)
                {
                    // Models[i] picks the slot for each category; the literal indexes 0 to 6 must
                    // follow the EquipmentType order that Output indexes with (int)type.
                    armedForces.InfantryEquipment.Amount[Models[0]] += Output(EquipmentType.InfantryEquipment, employed, needed, Globals.DailyInfantryEquipmentProduction);
                    armedForces.Tanks.Amount[Models[1]] += Output(EquipmentType.Tanks, employed, needed, Globals.DailyTanksProduction);
                    armedForces.Fighters.Amount[Models[2]] += Output(EquipmentType.Fighters, employed, needed, Globals.DailyFightersProduction);
                    armedForces.Bombers.Amount[Models[3]] += Output(EquipmentType.Bombers, employed, needed, Globals.DailyBombersProduction);
                    armedForces.SmallShips.Amount[Models[4]] += Output(EquipmentType.SmallShips, employed, needed, Globals.DailySmallShipsProduction);
                    armedForces.MediumShips.Amount[Models[5]] += Output(EquipmentType.MediumShips, employed, needed, Globals.DailyMediumShipsProduction);
                    armedForces.LargeShips.Amount[Models[6]] += Output(EquipmentType.LargeShips, employed, needed, Globals.DailyLargeShipsProduction);
                }
            }
        }

        /// <summary>
        /// Shows the progress of the building process of the current factories.
        /// </summary>
        /// <param name="population">The specified population.</param>
        /// <exception cref="System.ArgumentNullException">
        /// population argument is null in Factories AdvanceDay
        /// </exception>
        public bool[] ShowProgress(Population population)
        {
            if (population == null) throw new ArgumentNullException("population argument is null in Factories AdvanceDay");

            var employed = population.EmploymentRatio.Amount(population.Amount)[(int)EmploymentStatus.Employed];
            var needed = Amount.Aggregate((a, c) => checked(a + c));
            bool[] makesProgress = new bool[Enum.GetNames(typeof(EquipmentType)).Length];

            // True when a type has factories but its base daily output, count times daily
            // production, stays below one unit, e.g. 2 factories at 0.3 give 0.6; finished items
            // then appear only after HowMuchBuilt builds up over several days.
            makesProgress[(int)EquipmentType.InfantryEquipment] = Amount[0] * Globals.DailyInfantryEquipmentProduction < 1 && Amount[0] > 0;
            makesProgress[(int)EquipmentType.Tanks] = Amount[1] * Globals.DailyTanksProduction < 1 && Amount[1] > 0;
            makesProgress[(int)EquipmentType.Fighters] = Amount[2] * Globals.DailyFightersProduction < 1 && Amount[2] > 0;
            makesProgress[(int)EquipmentType.Bombers] = Amount[3] * Globals.DailyBombersProduction < 1 && Amount[3] > 0;
            makesProgress[(int)EquipmentType.SmallShips] = Amount[4] * Globals.DailySmallShipsProduction < 1 && Amount[4] > 0;
            makesProgress[(int)EquipmentType.MediumShips] = Amount[5] * Globals.DailyMediumShipsProduction < 1 && Amount[5] > 0;
            makesProgress[(int)EquipmentType.LargeShips] = Amount[6] * Globals.DailyLargeShipsProduction < 1 && Amount[6] > 0;

            return makesProgress;
        }

        /// <summary>
        /// Adds the day's scaled output to the carried fraction, returns the whole units and keeps
        /// the rest; e.g. rate 0.3, 2 factories, full staff: day one carries 0.6 and returns 0, day
        /// two reaches 1.2, returns 1 and carries 0.2.
        /// </summary>
        private ulong Output(EquipmentType type,  double employed, double needed, double dailychange)
        {
	        HowMuchBuilt[(int)type] += (dailychange * Amount[(int)type]) * (employed / needed);
	        ulong returnvalue = (ulong)HowMuchBuilt[(int)type];
	        // Subtracting the truncated whole part leaves only the fraction for the next day.
	        HowMuchBuilt[(int)type] -= (ulong)HowMuchBuilt[(int)type];
	        return returnvalue; 
        }

        /// <summary>
        /// Adds factories and returns their purchase cost, amount times the per-type price; it does
        /// not check or spend money itself, so the returned cost is left to the caller.
        /// </summary>
        public double Build(EquipmentType type, ulong amount = 1)
        {
            switch (type)
            {
                case EquipmentType.InfantryEquipment:
                    // These literal indexes must match (int)type as used by Destroy and
                    // CanDestroyAmount.
                    Amount[0] += amount;
                    return amount * Globals.PurchaseCostInfantryEquipmentFactory;
                case EquipmentType.Tanks:
                    Amount[1] += amount;
                    return amount * Globals.PurchaseCostTanksFactory;
                case EquipmentType.Fighters:
                    Amount[2] += amount;
                    return amount * Globals.PurchaseCostFightersFactory;
                case EquipmentType.Bombers:
                    Amount[3] += amount;
                    return amount * Globals.PurchaseCostBombersFactory;
                case EquipmentType.SmallShips:
                    Amount[4] += amount;
                    return amount * Globals.PurchaseCostSmallShipsFactory;
                case EquipmentType.MediumShips:
                    Amount[5] += amount;
                    return amount * Globals.PurchaseCostMediumShipsFactory;
                case EquipmentType.LargeShips:
                    Amount[6] += amount;
                    return amount * Globals.PurchaseCostLargeShipsFactory;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public double Destroy(EquipmentType type, ulong amount = 1)
        {
            // Asking to remove more than exist logs an error and clamps the count to zero rather
            // than letting the unsigned subtraction wrap.
            if (amount > Amount[(int) type])
            {
                LogEvent.LogAnEvent($"{Amount[(int)type]} {type} factories. Trying to destroy {amount}", LogLevel.Error, this);
                Amount[(int) type] = 0;
            }
            else
            {
                Amount[(int) type] -= amount;
            }

            return 0; // return how much the destroy costs
        }

        /// <summary>
        /// Casting the quotient to ulong drops the fraction, so money 250 against a price of 100
        /// allows 2 factories.
        /// </summary>
        public static ulong CanBuildAmount(EquipmentType type, double money)
        {
            switch (type)
            {
                case EquipmentType.InfantryEquipment:
                    return (ulong)(money / Globals.PurchaseCostInfantryEquipmentFactory);
                case EquipmentType.Tanks:
                    return (ulong)(money / Globals.PurchaseCostTanksFactory);
                case EquipmentType.Fighters:
                    return (ulong)(money / Globals.PurchaseCostFightersFactory);
                case EquipmentType.Bombers:
                    return (ulong)(money / Globals.PurchaseCostBombersFactory);
                case EquipmentType.SmallShips:
                    return (ulong)(money / Globals.PurchaseCostSmallShipsFactory);
                case EquipmentType.MediumShips:
                    return (ulong)(money / Globals.PurchaseCostMediumShipsFactory);
                case EquipmentType.LargeShips:
                    return (ulong)(money / Globals.PurchaseCostLargeShipsFactory);
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Every existing factory of the type can be destroyed, so the limit is the current count.
        /// </summary>
        public ulong CanDestroyAmount(EquipmentType type)
        {
	        return Amount[(int)type];
        }

        public static ulong[] CanBuildAmount(double money)
        {
	        ulong[] returnValue = new ulong[Enum.GetNames(typeof(EquipmentType)).Length];
            returnValue[(int)EquipmentType.InfantryEquipment] = (ulong)(money / Globals.PurchaseCostInfantryEquipmentFactory);
            returnValue[(int)EquipmentType.Tanks] = (ulong)(money / Globals.PurchaseCostTanksFactory);
            returnValue[(int)EquipmentType.Fighters] = (ulong)(money / Globals.PurchaseCostFightersFactory);
            returnValue[(int)EquipmentType.Bombers] = (ulong)(money / Globals.PurchaseCostBombersFactory);
            returnValue[(int)EquipmentType.SmallShips] = (ulong)(money / Globals.PurchaseCostSmallShipsFactory);
            returnValue[(int)EquipmentType.MediumShips] = (ulong)(money / Globals.PurchaseCostMediumShipsFactory);
            returnValue[(int)EquipmentType.LargeShips] = (ulong)(money / Globals.PurchaseCostLargeShipsFactory);
            return returnValue;
        }

        /// <summary>
        /// Returns a copy, so changing the result leaves Amount untouched.
        /// </summary>
        public ulong[] CanDestroyAmount()
        {
            ulong[] returnValue = new ulong[Enum.GetNames(typeof(EquipmentType)).Length];
            for (int i = 0; i < returnValue.Length; i++)
            {
	            returnValue[i] = Amount[i];
            }
            return returnValue;
        }
    }
}
