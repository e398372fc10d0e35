/*
 * Keeps counts of army, navy and air force schools indexed by SchoolType, with building,
 * destroying, random loss and money-based limits that mirror the factory counts. GetDailyCosts
 * prices each school type at its own fixed daily rate, and AdvanceDay moves as many people as
 * there are schools of each type from employment category 0 into categories 2, 3 and 4.
 */
using System;
using RalraZo.Logging;
using RalraZo.Populations;

namespace RalraZo.Buildings
{
	public class MilitarySchools
	{
		public ulong[] Amount { get; set; }

		public MilitarySchools()
		{
			Amount = new ulong[Enum.GetNames(typeof(SchoolType)).Length];
		}

		/// <summary>
		/// Rejects a null array or one whose length differs from the SchoolType count, then copies
		/// it so later changes to the caller's array do not reach Amount.
		/// </summary>
		public MilitarySchools(ulong[] amount)
		{
			if (amount == null || amount.Length != Enum.GetNames(typeof(SchoolType)).Length) throw new IndexOutOfRangeException($"Military schools amount length must be {Enum.GetNames(typeof(SchoolType)).Length} not {amount?.Length}");

			Amount = new ulong[Enum.GetNames(typeof(SchoolType)).Length];
			Array.Copy(amount, 0, Amount, 0, Amount.Length);
		}

		public ulong[] RemoveRandomPart()
		{
			ulong[] returnvalue = new ulong[Amount.Length];
			for (int i = 0; i < Amount.Length; i++)
			{
				if (Amount[i] > 0)
				{
					// The upper bound is exclusive, so the draw covers zero up to every school of
					// the type.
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

		public double Build(SchoolType type, ulong amount = 1)
		{
			switch (type)
			{
				case SchoolType.Army:
					// Literal indexes 0 to 2 must match (int)type as used by Destroy and
					// CanDestroyAmount.
					Amount[0] += amount;
					return amount * Globals.PurchaseCostArmySchoolInMillions;
				case SchoolType.Navy:
					Amount[1] += amount;
					return amount * Globals.PurchaseCostNavySchoolInMillions;
				case SchoolType.Airforce:
					Amount[2] += amount;
					return amount * Globals.PurchaseCostAirForceSchoolInMillions;
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}

		public double Destroy(SchoolType type, ulong amount = 1)
		{
			// Removing more than exist logs an error and sets the count to zero.
			if (amount > Amount[(int)type])
			{
				LogEvent.LogAnEvent($"{Amount[(int)type]} {type} schools. Trying to destroy {amount}", LogLevel.Error, this);
				Amount[(int) type] = 0;
			}
			else
			{
				Amount[(int)type] -= amount;
			}

			return 0;
		}

		public ulong[] CanBuildAmount(double money)
		{
			ulong[] returnValue = new ulong[Enum.GetNames(typeof(SchoolType)).Length];
			// Truncating each quotient gives the whole number of schools of that type the money
			// covers.
			returnValue[(int)SchoolType.Army] = (ulong)(money / Globals.PurchaseCostArmySchoolInMillions);
			returnValue[(int)SchoolType.Navy] = (ulong)(money / Globals.PurchaseCostNavySchoolInMillions);
			returnValue[(int)SchoolType.Airforce] = (ulong)(money / Globals.PurchaseCostAirForceSchoolInMillions);
			return returnValue;
		}

		public ulong CanBuildAmount(SchoolType type, double money)
		{
			switch (type)
			{
				case SchoolType.Army:
					return (ulong)(money / Globals.PurchaseCostArmySchoolInMillions);
				case SchoolType.Navy:
					return (ulong)(money / Globals.PurchaseCostNavySchoolInMillions);
				case SchoolType.Airforce:
					return (ulong)(money / Globals.PurchaseCostAirForceSchoolInMillions);
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}

		public ulong CanDestroyAmount(SchoolType type)
		{
			return Amount[(int)type];
		}

		public ulong[] CanDestroyAmount()
		{
			ulong[] returnValue = new ulong[Enum.GetNames(typeof(SchoolType)).Length];
			// Returns a copy, so the caller cannot change Amount through it.
			Array.Copy(Amount, 0, returnValue, 0, Amount.Length);
			return returnValue;
		}

        /// <summary>
        ///  Get the daily money costs for the Army, Navy and Air Force Schools in this province.
        ///  Calling this method does not modify information about this province.
        /// </summary>
        /// <returns>The total military school overhead costs</returns>
        public double GetDailyCosts()
        {
            // Each count is weighted by a fixed per-school daily rate, and the rates rise from
            // army to navy to air force.
            return ((Amount[0] * 2.7397260273972602e-08) +
                    (Amount[1] * 4.1095890410958903e-08) +
                    (Amount[2] * 5.4794520547945204e-08)
                   );
        }

        /// <summary>
        /// Advances the building process of the Military Schools.
        /// </summary>
        /// <param name="population">The specified population.</param>
        public void AdvanceDay(Population population)
        {
			// The unemployed count is read again before each move because an earlier move lowers
			// it; a type is skipped entirely when fewer people are unemployed than it has schools,
			// and people are taken from employment category 0.
			if (population.EmploymentRatio.Amount(population.Amount)[(int)EmploymentStatus.Unemployed] >= Amount[0]) population.Move(Amount[0], Population.Attribute.Employment, 0, 2);
			if (population.EmploymentRatio.Amount(population.Amount)[(int)EmploymentStatus.Unemployed] >= Amount[1]) population.Move(Amount[1], Population.Attribute.Employment, 0, 3);
			if (population.EmploymentRatio.Amount(population.Amount)[(int)EmploymentStatus.Unemployed] >= Amount[2]) population.Move(Amount[2], Population.Attribute.Employment, 0, 4);
        }
    }
}
