using RalraZo.Equipments.EquipmentTypes;
using RalraZo.Populations;
using RalraZo.Tools;
using System;
using System.Text;

namespace RalraZo.Equipments
{
    /// <summary>
    /// Represents military equipment in the context of population.
    /// </summary>
    public class MilitaryEquipment
    {
        #region Fields

        /// <summary>
        /// Represents the infantry equipment.
        /// </summary>
        /// <remarks>
        /// This field holds an instance of the InfantryEquipment class.
        /// </remarks>
        public InfantryEquipment InfantryEquipment { get; set; }

        /// <summary>
        /// Represents tanks.
        /// </summary>
        public Tanks Tanks { get; set; }

        /// <summary>
        /// Represents the small ships in the MilitaryEquipment class.
        /// </summary>
        public SmallShips SmallShips { get; set; }

        /// <summary>
        /// Represents a collection of medium-sized ships.
        /// </summary>
        public MediumShips MediumShips { get; set; }

        /// <summary>
        /// Represents a collection of large ships.
        /// </summary>
        public LargeShips LargeShips { get; set; }

        /// <summary>
        /// Represents a collection of fighters.
        /// </summary>
        public Fighters Fighters { get; set; }

        /// <summary>
        /// Represents a collection of bomber aircrafts.
        /// </summary>
        public Bombers Bombers { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MilitaryEquipment"/> class.
        /// </summary>
        public MilitaryEquipment()
        {
            // Every stock starts with one model at amount zero.
            InfantryEquipment = new InfantryEquipment();
            Tanks = new Tanks();
            SmallShips = new SmallShips();
            MediumShips = new MediumShips();
            LargeShips = new LargeShips();
            Fighters = new Fighters();
            Bombers = new Bombers();
        }

        /// <summary>
        /// Initializes an instance of the MilitaryEquipment class with the specified population.
        /// </summary>
        /// <param name="population">The population used to initialize the MilitaryEquipment instance.</param>
        /// <exception cref="ArgumentNullException">Thrown when the population argument is null.</exception>
        public MilitaryEquipment(Population population)
        {
            if (population == null)
            {
                throw new ArgumentNullException("population argument is null in MilitaryEquipment constructor");
            }

            InfantryEquipment = new InfantryEquipment();
            Tanks = new Tanks();
            SmallShips = new SmallShips();
            MediumShips = new MediumShips();
            LargeShips = new LargeShips();
            Fighters = new Fighters();
            Bombers = new Bombers();

            // Part of the employment group at index 0 becomes ground forces. Random.Next excludes
            // its upper bound, so the divisor is 100 to 199. For example, 0.5 of 1,000,000 people
            // with a divisor of 150 gives 3,333 men.
            var amountGround =
                (ulong)(population.EmploymentRatio.Percentages[0] * population.Amount) /
                (ulong)Globals.Rnd.Next(100, 200);
            // Marines use a divisor of 200 to 399, so they are usually about half the ground
            // figure.
            var amountMarines =
                (ulong)(population.EmploymentRatio.Percentages[0] * population.Amount) /
                (ulong)Globals.Rnd.Next(200, 400);

            // The moves happen before the stocks are drawn, so the index 2 and 3 percentages read
            // below already include these men.
            population.Move(amountGround, Population.Attribute.Employment, 0, 2);
            population.Move(amountMarines, Population.Attribute.Employment, 0, 3);

            // Rifles are drawn between a tenth of ground manpower and ten times it. The products
            // are cast to int because Random.Next takes int bounds.
            InfantryEquipment.Amount[0] =
                (uint)Globals.Rnd.Next((int)(population.EmploymentRatio.Percentages[2] * population.Amount / 10),
                    (int)(population.EmploymentRatio.Percentages[2] * population.Amount * 10));
            // Ship stock limits use 100, 500 and 2000 naval men per hull, the same crew sizes as
            // the ratio, battle and score methods. For example, 10,000 naval men allow 0 to 99
            // small ships.
            SmallShips.Amount[0] =
                (uint)Globals.Rnd.Next(0,
                    (int)(population.EmploymentRatio.Percentages[3] * population.Amount / Globals.SailorsPerSmallShip));
            MediumShips.Amount[0] =
                (uint)Globals.Rnd.Next(0,
                    (int)(population.EmploymentRatio.Percentages[3] * population.Amount / Globals.SailorsPerMediumShip));
            LargeShips.Amount[0] =
                (uint)Globals.Rnd.Next(0,
                    (int)(population.EmploymentRatio.Percentages[3] * population.Amount / Globals.SailorsPerLargeShip));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MilitaryEquipment"/> class with a random share taken from a parent instance.
        /// </summary>
        /// <param name="fromParent">The parent instance the equipment is taken from.</param>
        /// <exception cref="ArgumentNullException">Thrown if the fromParent parameter is null.</exception>
        /// <exception cref="Exception">Thrown if more armed forces are attempted to removed than available.</exception>
        public MilitaryEquipment(MilitaryEquipment fromParent)
        {
            // The parent is required, because the share drawn here is taken out of it at the end.
            if (fromParent == null)
            {
                throw new ArgumentNullException(
                    "MilitaryEquipment fromParent argument is null in MilitaryEquipment constructor");
            }

            InfantryEquipment = new InfantryEquipment();
            Tanks = new Tanks();
            SmallShips = new SmallShips();
            MediumShips = new MediumShips();
            LargeShips = new LargeShips();
            Fighters = new Fighters();
            Bombers = new Bombers();

            // For each model, a random count from zero up to one less than the parent's count is
            // drawn. Models the parent has none of are skipped and stay at zero.
            for (var i = 0; i < InfantryEquipment.Amount.Length; i++)
            {
                if (fromParent.InfantryEquipment.Amount[i] <= 0)
                {
                    continue;
                }

                // Clamping to int.MaxValue keeps the cast within Random.Next's int bound.
                var max = Math.Min(int.MaxValue, fromParent.InfantryEquipment.Amount[i]);
                InfantryEquipment.Amount[i] = (ulong)Globals.Rnd.Next(0, (int)max);
            }

            for (var i = 0; i < Tanks.Amount.Length; i++)
            {
                if (fromParent.Tanks.Amount[i] <= 0)
                {
                    continue;
                }

                var max = Math.Min(int.MaxValue, fromParent.Tanks.Amount[i]);
                Tanks.Amount[i] = (ulong)Globals.Rnd.Next(0, (int)max);
            }

            for (var i = 0; i < SmallShips.Amount.Length; i++)
            {
                if (fromParent.SmallShips.Amount[i] <= 0)
                {
                    continue;
                }

                var max = Math.Min(int.MaxValue, fromParent.SmallShips.Amount[i]);
                SmallShips.Amount[i] = (ulong)Globals.Rnd.Next(0, (int)max);
            }

            for (var i = 0; i < MediumShips.Amount.Length; i++)
            {
                if (fromParent.MediumShips.Amount[i] <= 0)
                {
                    continue;
                }

                var max = Math.Min(int.MaxValue, fromParent.MediumShips.Amount[i]);
                MediumShips.Amount[i] = (ulong)Globals.Rnd.Next(0, (int)max);
            }

            for (var i = 0; i < LargeShips.Amount.Length; i++)
            {
                if (fromParent.LargeShips.Amount[i] <= 0)
                {
                    continue;
                }

                var max = Math.Min(int.MaxValue, fromParent.LargeShips.Amount[i]);
                LargeShips.Amount[i] = (ulong)Globals.Rnd.Next(0, (int)max);
            }

            for (var i = 0; i < Fighters.Amount.Length; i++)
            {
                if (fromParent.Fighters.Amount[i] <= 0)
                {
                    continue;
                }

                var max = Math.Min(int.MaxValue, fromParent.Fighters.Amount[i]);
                Fighters.Amount[i] = (ulong)Globals.Rnd.Next(0, (int)max);
            }

            for (var i = 0; i < Bombers.Amount.Length; i++)
            {
                if (fromParent.Bombers.Amount[i] <= 0)
                {
                    continue;
                }

                var max = Math.Min(int.MaxValue, fromParent.Bombers.Amount[i]);
                Bombers.Amount[i] = (ulong)Globals.Rnd.Next(0, (int)max);
            }

            // The drawn share is removed from the parent. The returned instance holds any part of
            // the request the parent could not cover.
            var militaryEquipment = fromParent.SubtractArmedForces(this);

            // ToString lists only stocks with a total above zero, so any text means something was
            // left uncovered.
            if (militaryEquipment.ToString().Length > 0)
            {
                throw new Exception(
                    "Creation of armed forces attempted to remove more than there is. " +
                    militaryEquipment);
            }
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Calculates the ratio of manpower to equipment.
        /// The ratio is calculated for:
        /// <list type="bullet">
        ///     <item> One for the ground forces.</item>
        ///     <item> One for the naval forces.</item>
        ///     <item> One for the air forces.</item>
        /// </list>
        /// </summary>
        /// <param name="population">The population of the forces.</param>
        /// <returns>
        /// An array of three doubles, representing the manpower-to-equipment ratio for ground, naval,
        /// and air forces respectively.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown when the population argument is null.</exception>
        public double[] ManpowerToEquipmentRatio(Population population)
        {
            if (population == null)
            {
                throw new ArgumentNullException(
                    "population argument is null in MilitaryEquipment ManpowerToEquipmentRatio");
            }

            // An entry stays 0 for a branch with no men or no equipment, so there is never a
            // division by zero.
            var result = new double[3];

            if (population.EmploymentRatio.Amount(population.Amount)[2] > 0 &&
                InfantryEquipment.GetTotal() + Tanks.GetTotal() > 0)
            {
                // The result is men per equipment slot, with each tank counted as four. For
                // example, 1,000 men with 100 rifles and 50 tanks give 1000 / 300, about 3.33.
                result[0] = (double)population.EmploymentRatio.Amount(population.Amount)[2] /
                            (InfantryEquipment.GetTotal() + Tanks.GetTotal() * Globals.SoldiersPerTank);
            }

            if (population.EmploymentRatio.Amount(population.Amount)[3] > 0 &&
                SmallShips.GetTotal() + MediumShips.GetTotal() + LargeShips.GetTotal() > 0)
            {
                // Ships are weighted by crew size: 100 per small ship, 500 per medium, 2000 per
                // large. For example, 5,000 men with 10 small ships and 2 medium ships give 5000 /
                // 2000 = 2.5.
                result[1] = (double)population.EmploymentRatio.Amount(population.Amount)[3] /
                            (SmallShips.GetTotal() * Globals.SailorsPerSmallShip + MediumShips.GetTotal() * Globals.SailorsPerMediumShip + LargeShips.GetTotal() * Globals.SailorsPerLargeShip);
            }

            if (population.EmploymentRatio.Amount(population.Amount)[4] > 0 &&
                Bombers.GetTotal() + Fighters.GetTotal() > 0)
            {
                // Each bomber counts as two slots and each fighter as one.
                result[2] = (double)population.EmploymentRatio.Amount(population.Amount)[4] /
                            (Bombers.GetTotal() * 2 + Fighters.GetTotal());
            }

            return result;
        }

        /// <summary>
        /// Calculates the daily costs of military equipment based on the specified military equipment type.
        /// </summary>
        /// <param name="type">The type of military equipment. If not specified, the method will calculate the sum of the costs for all types.</param>
        /// <returns>The daily costs of the specified military equipment type as a double value.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the specified military equipment type is not valid.</exception>
        public double GetDailyCosts(MilitaryEquipmentType type = MilitaryEquipmentType.All)
        {
            switch (type)
            {
                case MilitaryEquipmentType.All:
                    {
                        return GetDailyCosts(MilitaryEquipmentType.Army) + GetDailyCosts(MilitaryEquipmentType.Navy) +
                               GetDailyCosts(MilitaryEquipmentType.Airforce);
                    }

                case MilitaryEquipmentType.Army:
                    {
                        // Each term divides a yearly cost per unit by 1e12 and by 365 days. For
                        // example, one tank costs 1e7 / 1e12 / 365, about 2.74e-8 per day, so
                        // 1,000 tanks cost about 2.74e-5.
                        return InfantryEquipment.GetTotal() * (100000d / 1000000000000 / 365) +
                               Tanks.GetTotal() * (10000000d / 1000000000000 / 365);
                    }

                case MilitaryEquipmentType.Navy:
                    {
                        // A large ship costs a hundred times a small one per day, and a medium
                        // ship ten times.
                        return SmallShips.GetTotal() * (50000000d / 1000000000000 / 365) +
                               MediumShips.GetTotal() * (500000000d / 1000000000000 / 365) +
                               LargeShips.GetTotal() * (5000000000d / 1000000000000 / 365);
                    }

                case MilitaryEquipmentType.Airforce:
                    {
                        // The yearly base cost is 25,000,000 per fighter and 30,000,000 per
                        // bomber, scaled the same way as the army.
                        return Fighters.GetTotal() * (25000000d / 1000000000000 / 365) +
                               Bombers.GetTotal() * (30000000d / 1000000000000 / 365);
                    }

                default:
                    // Any value outside the four handled cases is rejected.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Checks if the ratio of armed forces is significant enough to be considered significant
        /// for each type of forces.
        /// Each type of forces: army, navy, and air force are checked separately
        /// </summary>
        /// <param name="population">The population to check.</param>
        /// <returns>An array of bool values indicating if each type of army is significant.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the population argument is null.</exception>
        public bool[] HasArmedForces(Population population)
        {
            if (population == null)
            {
                throw new ArgumentNullException(
                    "population argument is null in MilitaryEquipment HasArmedForces");
            }

            // A branch counts only when it has at least one man and at least one piece of
            // equipment. Each entry is checked on its own.
            var result = new bool[3];

            //ground
            if (population.EmploymentRatio.Amount(population.Amount)[2] >= 1 &&
                (InfantryEquipment.GetTotal() + Tanks.GetTotal()) >= 1)
            {
                result[0] = true;
            }

            //naval
            if (population.EmploymentRatio.Amount(population.Amount)[3] >= 1 &&
                (SmallShips.GetTotal() + MediumShips.GetTotal() + LargeShips.GetTotal()) >= 1)
            {
                result[1] = true;
            }

            //air force
            if (population.EmploymentRatio.Amount(population.Amount)[4] >= 1 &&
                (Bombers.GetTotal() + Fighters.GetTotal()) >= 1)
            {
                result[2] = true;
            }

            return result;
        }

        /// <summary>
        /// Subtracts the specified MilitaryEquipment instance from the current instance.
        /// </summary>
        /// <param name="toSubtract">The MilitaryEquipment instance to be subtracted.</param>
        /// <returns>A new MilitaryEquipment instance representing the result of the subtraction.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="toSubtract"/> is null.</exception>
        public MilitaryEquipment SubtractArmedForces(MilitaryEquipment toSubtract)
        {
            // The argument is required, because each stock reads from it.
            if (toSubtract == null)
            {
                throw new ArgumentNullException(
                    "toSubtract argument is null in MilitaryEquipment SubtractArmedForces");
            }

            // The returned instance holds whatever part of the request could not be taken from
            // this one.
            var toAdd = new MilitaryEquipment();

            for (var w = 0; w < Globals.InfantryEquipmentModels; w++)
            {
                // At most the amount held is removed, so the checked subtractions cannot
                // underflow. For example, holding 5 and asked for 8 leaves 0 here and returns 3.
                var subtractEquipment = Math.Min(InfantryEquipment.Amount[w], toSubtract.InfantryEquipment.Amount[w]);

                InfantryEquipment.Amount[w] = checked(InfantryEquipment.Amount[w] - subtractEquipment);
                toAdd.InfantryEquipment.Amount[w] = checked(toSubtract.InfantryEquipment.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.TankModels; w++)
            {
                var subtractEquipment = Math.Min(Tanks.Amount[w], toSubtract.Tanks.Amount[w]);

                Tanks.Amount[w] = checked(Tanks.Amount[w] - subtractEquipment);
                toAdd.Tanks.Amount[w] = checked(toSubtract.Tanks.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.SmallShipModels; w++)
            {
                var subtractEquipment = Math.Min(SmallShips.Amount[w], toSubtract.SmallShips.Amount[w]);

                SmallShips.Amount[w] = checked(SmallShips.Amount[w] - subtractEquipment);
                toAdd.SmallShips.Amount[w] = checked(toSubtract.SmallShips.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.MediumShipModels; w++)
            {
                var subtractEquipment = Math.Min(MediumShips.Amount[w], toSubtract.MediumShips.Amount[w]);

                MediumShips.Amount[w] = checked(MediumShips.Amount[w] - subtractEquipment);
                toAdd.MediumShips.Amount[w] = checked(toSubtract.MediumShips.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.LargeShipModels; w++)
            {
                var subtractEquipment = Math.Min(LargeShips.Amount[w], toSubtract.LargeShips.Amount[w]);

                LargeShips.Amount[w] = checked(LargeShips.Amount[w] - subtractEquipment);
                toAdd.LargeShips.Amount[w] = checked(toSubtract.LargeShips.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.FighterModels; w++)
            {
                var subtractEquipment = Math.Min(Fighters.Amount[w], toSubtract.Fighters.Amount[w]);

                Fighters.Amount[w] = checked(Fighters.Amount[w] - subtractEquipment);
                toAdd.Fighters.Amount[w] = checked(toSubtract.Fighters.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.BomberModels; w++)
            {
                var subtractEquipment = Math.Min(Bombers.Amount[w], toSubtract.Bombers.Amount[w]);

                Bombers.Amount[w] = checked(Bombers.Amount[w] - subtractEquipment);
                toAdd.Bombers.Amount[w] = checked(toSubtract.Bombers.Amount[w] - subtractEquipment);
            }

            return toAdd;
        }

        /// <summary>
        /// Subtracts a percentage of armed forces from the current military equipment.
        /// </summary>
        /// <param name="toSubtract">The military equipment instance representing the armed forces to subtract from.</param>
        /// <param name="percentage">The percentage of armed forces to subtract. Ranges from 0 to 1.</param>
        /// <returns>A new MilitaryEquipment instance representing the subtracted armed forces.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the toSubtract argument is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the percentage argument is not within the range 0-1.</exception>
        public MilitaryEquipment SubtractArmedForces(MilitaryEquipment toSubtract, double percentage)
        {
            if (toSubtract == null)
            {
                throw new ArgumentNullException(
                    "toSubtract argument is null in MilitaryEquipment SubtractArmedForces");
            }

            // The bounds are inclusive, so 0 removes nothing and 1 removes up to the full request.
            if (percentage is < 0 or > 1)
            {
                throw new ArgumentOutOfRangeException($"Percentage in SubtractArmedForces must be between 0 and 1. Got {percentage}");
            }

            var toAdd = new MilitaryEquipment();

            // The percentage is truncated to a whole percent, so 0.257 becomes 25.
            var p = (ulong)(percentage * 100);

            for (var w = 0; w < Globals.InfantryEquipmentModels; w++)
            {
                // The requested amount is multiplied before it is divided, so whole percents keep
                // their precision. For example, a request of 1,000 at 0.25 with 400 held removes
                // 250 and returns 750.
                var subtractEquipment = Math.Min(InfantryEquipment.Amount[w], toSubtract.InfantryEquipment.Amount[w] * p / 100);

                InfantryEquipment.Amount[w] = checked(InfantryEquipment.Amount[w] - subtractEquipment);
                // The returned figure is the full request minus what was removed, not just the
                // uncovered part of the scaled amount.
                toAdd.InfantryEquipment.Amount[w] = checked(toSubtract.InfantryEquipment.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.TankModels; w++)
            {
                var subtractEquipment = Math.Min(Tanks.Amount[w], toSubtract.Tanks.Amount[w] * p / 100);

                Tanks.Amount[w] = checked(Tanks.Amount[w] - subtractEquipment);
                toAdd.Tanks.Amount[w] = checked(toSubtract.Tanks.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.SmallShipModels; w++)
            {
                var subtractEquipment = Math.Min(SmallShips.Amount[w], toSubtract.SmallShips.Amount[w] * p / 100);

                SmallShips.Amount[w] = checked(SmallShips.Amount[w] - subtractEquipment);
                toAdd.SmallShips.Amount[w] = checked(toSubtract.SmallShips.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.MediumShipModels; w++)
            {
                var subtractEquipment = Math.Min(MediumShips.Amount[w], toSubtract.MediumShips.Amount[w] * p / 100);

                MediumShips.Amount[w] = checked(MediumShips.Amount[w] - subtractEquipment);
                toAdd.MediumShips.Amount[w] = checked(toSubtract.MediumShips.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.LargeShipModels; w++)
            {
                var subtractEquipment = Math.Min(LargeShips.Amount[w], toSubtract.LargeShips.Amount[w] * p / 100);

                LargeShips.Amount[w] = checked(LargeShips.Amount[w] - subtractEquipment);
                toAdd.LargeShips.Amount[w] = checked(toSubtract.LargeShips.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.FighterModels; w++)
            {
                var subtractEquipment = Math.Min(Fighters.Amount[w], toSubtract.Fighters.Amount[w] * p / 100);

                Fighters.Amount[w] = checked(Fighters.Amount[w] - subtractEquipment);
                toAdd.Fighters.Amount[w] = checked(toSubtract.Fighters.Amount[w] - subtractEquipment);
            }

            for (var w = 0; w < Globals.BomberModels; w++)
            {
                var subtractEquipment = Math.Min(Bombers.Amount[w], toSubtract.Bombers.Amount[w] * p / 100);

                Bombers.Amount[w] = checked(Bombers.Amount[w] - subtractEquipment);
                toAdd.Bombers.Amount[w] = checked(toSubtract.Bombers.Amount[w] - subtractEquipment);
            }

            return toAdd;
        }

        /// <summary>
        /// Adds the specified MilitaryEquipment instance to the current instance.
        /// </summary>
        /// <param name="militaryEquipmentToAdd">The MilitaryEquipment instance to add.</param>
        public void AddArmedForces(MilitaryEquipment militaryEquipmentToAdd)
        {
            // Each stock uses checked addition, so an overflow throws. Any stocks before it in
            // this method have already been added by then.
            for (var w = 0; w < Globals.InfantryEquipmentModels; w++)
            {
                InfantryEquipment.Amount[w] = checked(InfantryEquipment.Amount[w] +
                                                      militaryEquipmentToAdd.InfantryEquipment.Amount[w]);
            }

            for (var w = 0; w < Globals.TankModels; w++)
            {
                Tanks.Amount[w] = checked(Tanks.Amount[w] + militaryEquipmentToAdd.Tanks.Amount[w]);
            }

            for (var w = 0; w < Globals.SmallShipModels; w++)
            {
                SmallShips.Amount[w] = checked(SmallShips.Amount[w] + militaryEquipmentToAdd.SmallShips.Amount[w]);
            }

            for (var w = 0; w < Globals.MediumShipModels; w++)
            {
                MediumShips.Amount[w] = checked(MediumShips.Amount[w] + militaryEquipmentToAdd.MediumShips.Amount[w]);
            }

            for (var w = 0; w < Globals.LargeShipModels; w++)
            {
                LargeShips.Amount[w] = checked(LargeShips.Amount[w] + militaryEquipmentToAdd.LargeShips.Amount[w]);
            }

            for (var w = 0; w < Globals.FighterModels; w++)
            {
                Fighters.Amount[w] = checked(Fighters.Amount[w] + militaryEquipmentToAdd.Fighters.Amount[w]);
            }

            for (var w = 0; w < Globals.BomberModels; w++)
            {
                Bombers.Amount[w] = checked(Bombers.Amount[w] + militaryEquipmentToAdd.Bombers.Amount[w]);
            }
        }

        /// <summary>
        /// Returns a string representation of the current instance.
        /// </summary>
        /// <returns>A string representation of the current instance. </returns>
        public override string ToString()
        {
            // Each stock with a total above zero gets one localized line. All-zero stocks give an
            // empty string, which the parent constructor relies on.
            var validReturn = new StringBuilder();

            if (InfantryEquipment.GetTotal() > 0)
                validReturn.Append(
                    $"{Globals.Localization.GetText("rifles")} {Strings.UserFriendlyNumber(InfantryEquipment.GetTotal())}\n");
            if (Tanks.GetTotal() > 0)
                validReturn.Append($"{Globals.Localization.GetText("tanks")} {Strings.UserFriendlyNumber(Tanks.GetTotal())}\n");
            if (SmallShips.GetTotal() > 0)
                validReturn.Append(
                    $"{Globals.Localization.GetText("smallships")} {Strings.UserFriendlyNumber(SmallShips.GetTotal())}\n");
            if (MediumShips.GetTotal() > 0)
                validReturn.Append(
                    $"{Globals.Localization.GetText("mediumships")} {Strings.UserFriendlyNumber(MediumShips.GetTotal())}\n");
            if (LargeShips.GetTotal() > 0)
                validReturn.Append(
                    $"{Globals.Localization.GetText("largeships")} {Strings.UserFriendlyNumber(LargeShips.GetTotal())}\n");
            if (Fighters.GetTotal() > 0)
                validReturn.Append(
                    $"{Globals.Localization.GetText("fighters")} {Strings.UserFriendlyNumber(Fighters.GetTotal())}\n");
            if (Bombers.GetTotal() > 0)
                validReturn.Append(
                    $"{Globals.Localization.GetText("bombers")} {Strings.UserFriendlyNumber(Bombers.GetTotal())}\n");

            return validReturn.ToString();
        }

        /// <summary>
        /// Calculates if the forces have enough equipment for each military type: Army, Navy, and Airforce.
        /// </summary>
        /// <param name="population">The population instance containing the military forces.</param>
        /// <returns>
        /// An array of three booleans representing if the forces have enough equipment. The order of the booleans in the array is as follows:
        /// 1. Army
        /// 2. Navy
        /// 3. Airforce
        /// </returns>
        public bool[] HasArmedForcesToBattle(Population population)
        {
            // The order of the array is army, navy, air force, the same as the other per-branch
            // arrays.
            return new[] { HasArmyToBattle(population), HasNavyToBattle(population), HasAirForceToBattle(population) };
        }

        /// <summary>
        /// Determines whether the ground forces of the population have enough equipped men to battle.
        /// </summary>
        /// <param name="population">The population to check.</param>
        /// <returns>True if the population has enough military forces to battle,
        /// otherwise false.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the population argument is null
        /// in the HasArmyToBattle method of MilitaryEquipment.</exception>
        private bool HasArmyToBattle(Population population)
        {
            if (population == null)
            {
                throw new ArgumentNullException(
                    "population argument is null in MilitaryEquipment HasArmyToBattle");
            }

            // Men are assigned to tanks first, four per tank, and the rest take rifles. For
            // example, 1,000 men with 50 tanks and 40 rifles give 200 + 40 = 240 equipped men.
            // That meets the threshold of 100.
            double groundPopulation = population.EmploymentRatio.Amount(population.Amount)[2];

            var tanks = Math.Min(Tanks.GetTotal(), groundPopulation / Globals.SoldiersPerTank) * Globals.SoldiersPerTank;
            var groundNeeded = groundPopulation - tanks;
            var rifles = Math.Min(InfantryEquipment.GetTotal(), groundNeeded);

            if (tanks + rifles >= Globals.MinimumMenForLandBattle)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the naval forces of the population have enough equipped men to battle.
        /// </summary>
        /// <param name="population">The population to check.</param>
        /// <returns>True if the navy has enough equipped men to battle; otherwise, false.</returns>
        private bool HasNavyToBattle(Population population)
        {
            // Crews fill the largest ships first. Each deduction is at most what remains, so the
            // unsigned subtraction cannot underflow. For example, 3,000 men with 1 large and 5
            // medium ships give 2000 + 1000 + 0 = 3000.
            ulong navalPopulation = population.EmploymentRatio.Amount(population.Amount)[3];

            var largeShips = Math.Min(LargeShips.GetTotal(), navalPopulation / Globals.SailorsPerLargeShip) * Globals.SailorsPerLargeShip;
            navalPopulation -=
                largeShips;
            var mediumShips = Math.Min(MediumShips.GetTotal(), navalPopulation / Globals.SailorsPerMediumShip) * Globals.SailorsPerMediumShip;
            navalPopulation -=
                mediumShips;
            var smallShips = Math.Min(SmallShips.GetTotal(), navalPopulation / Globals.SailorsPerSmallShip) * Globals.SailorsPerSmallShip;

            if (smallShips + mediumShips + largeShips >= Globals.MinimumMenForSeaBattle)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified population has enough airforce equipment to engage in combat.
        /// </summary>
        /// <param name="population">The population to check.</param>
        /// <returns>True if the population has enough airforce equipment to engage in combat; otherwise, false.</returns>
        private bool HasAirForceToBattle(Population population)
        {
            // One man is assigned per fighter, then two per bomber. At least 10 equipped men are
            // needed.
            ulong airforcePopulation = population.EmploymentRatio.Amount(population.Amount)[4];

            var fighters = Math.Min(Fighters.GetTotal(), airforcePopulation);
            airforcePopulation -=
                fighters;
            var bombers = Math.Min(Bombers.GetTotal(), airforcePopulation / 2) * 2;

            if (fighters + bombers >= Globals.MinimumMenForAirBattle)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Calculates the equipment score based on the given military equipment type.
        /// </summary>
        /// <param name="type">The military equipment type. Default is MilitaryEquipmentType.All.</param>
        /// <returns>The equipment score for the given military equipment type.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the given military equipment type is not valid.</exception>
        public double GetEquipmentScore(MilitaryEquipmentType type = MilitaryEquipmentType.All)
        {
            switch (type)
            {
                case MilitaryEquipmentType.All:
                    {
                        return GetEquipmentScore(MilitaryEquipmentType.Army) +
                               GetEquipmentScore(MilitaryEquipmentType.Navy) +
                               GetEquipmentScore(MilitaryEquipmentType.Airforce);
                    }

                case MilitaryEquipmentType.Army:
                    {
                        // A tank scores ten times a rifle. The score counts equipment only, with
                        // no regard to manpower.
                        double tanks = Tanks.GetTotal();
                        double rifles = InfantryEquipment.GetTotal();

                        return tanks * Globals.TanksScoreModifier + rifles * Globals.WeaponsScoreModifier;
                    }

                case MilitaryEquipmentType.Navy:
                    {
                        // Ship weights are 100, 10 and 1 from large to small.
                        double largeShips = LargeShips.GetTotal();
                        double mediumShips = MediumShips.GetTotal();
                        double smallShips = SmallShips.GetTotal();

                        return largeShips * Globals.LargeShipScoreModifier +
                               mediumShips * Globals.MediumShipScoreModifier + smallShips * Globals.SmallShipScoreModifier;
                    }

                case MilitaryEquipmentType.Airforce:
                    {
                        double fighters = Fighters.GetTotal();
                        double bombers = Bombers.GetTotal();

                        return fighters * Globals.FighterScoreModifier + bombers * Globals.BomberScoreModifier;
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Calculates the score of equipped men based on the provided amount of men and military equipment type.
        /// </summary>
        /// <param name="amountOfMen">The amount of men to calculate the score for.</param>
        /// <param name="type">The type of military equipment. MilitaryEquipmentType.All is not allowed.</param>
        /// <returns>The score of equipped men.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when an invalid MilitaryEquipmentType is provided.</exception>
        public double GetEquipedMenScore(ulong amountOfMen, MilitaryEquipmentType type)
        {
            switch (type)
            {
                case MilitaryEquipmentType.All:
                    {
                        // The All case is rejected because one head count cannot be shared across
                        // three branches.
                        throw new Exception("Can't get all score with single amount");
                    }


                case MilitaryEquipmentType.Army:
                    {
                        // Tanks take four men each, first. Because tanks * 4 never exceeds
                        // amountOfMen, the later subtraction cannot underflow. For example, 10 men
                        // with 2 tanks and 5 rifles give 2 tanks and 2 rifles, a score of 22.
                        var tanks =
                            Math.Min(amountOfMen,
                                Tanks.GetTotal() * Globals.SoldiersPerTank) /
                            Globals.SoldiersPerTank;
                        var rifles =
                            Math.Min(
                                (amountOfMen - (tanks * Globals.SoldiersPerTank)),
                                InfantryEquipment.GetTotal());

                        return tanks * Globals.TanksScoreModifier +
                               rifles * Globals.WeaponsScoreModifier;
                    }

                case MilitaryEquipmentType.Navy:
                    {
                        // Integer division drops partial crews. For example, 2,700 men with 1
                        // large, 1 medium and 5 small ships give 1, then min(700, 500) / 500 = 1,
                        // then min(200, 500) / 100 = 2. The score is 100 + 10 + 2 = 112.
                        var largeShips =
                            Math.Min(amountOfMen,
                                LargeShips.GetTotal() * Globals.SailorsPerLargeShip) /
                            Globals.SailorsPerLargeShip;
                        var mediumShips =
                            Math.Min(
                                amountOfMen - largeShips * Globals.SailorsPerLargeShip,
                                MediumShips.GetTotal() * Globals.SailorsPerMediumShip) /
                            Globals.SailorsPerMediumShip;
                        var smallShips =
                            Math.Min(
                                amountOfMen - largeShips * Globals.SailorsPerLargeShip - mediumShips * Globals.SailorsPerMediumShip,
                                SmallShips.GetTotal() * Globals.SailorsPerSmallShip) /
                            Globals.SailorsPerSmallShip;

                        return largeShips * Globals.LargeShipScoreModifier +
                               mediumShips * Globals.MediumShipScoreModifier +
                               smallShips * Globals.SmallShipScoreModifier;
                    }

                case MilitaryEquipmentType.Airforce:
                    {
                        // Fighters take one man each, first. Bombers take two men each from the
                        // remainder.
                        var fighters =
                            Math.Min(amountOfMen,
                                    Fighters.GetTotal());
                        var bombers =
                            Math.Min(
                                (amountOfMen - fighters),
                                Bombers.GetTotal() * 2) /
                            2;

                        return fighters * Globals.FighterScoreModifier +
                               bombers * Globals.BomberScoreModifier;
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Retrieves the score of equipped men based on the specified military equipment type.
        /// </summary>
        /// <param name="population">The population.</param>
        /// <param name="type">The military equipment type. Defaults to MilitaryEquipmentType.All.</param>
        /// <returns>The score of equipped men.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the population argument is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the given military equipment type is not valid.</exception>
        public double GetEquipedMenScore(Population population, MilitaryEquipmentType type = MilitaryEquipmentType.All)
        {
            if (population == null)
            {
                throw new ArgumentNullException(
                    "population argument is null in MilitaryEquipment GetEquipedMenScore");
            }

            switch (type)
            {
                case MilitaryEquipmentType.All:
                    {
                        // Employment indexes 2, 3 and 4 hold ground, naval and air manpower, the
                        // same mapping as the other methods.
                        return GetEquipedMenScore(population.EmploymentRatio.Amount(population.Amount)[2],
                                MilitaryEquipmentType.Army) +
                            GetEquipedMenScore(population.EmploymentRatio.Amount(population.Amount)[3],
                                MilitaryEquipmentType.Navy) +
                            GetEquipedMenScore(population.EmploymentRatio.Amount(population.Amount)[4],
                                MilitaryEquipmentType.Airforce);
                    }

                case MilitaryEquipmentType.Army:
                    {
                        return GetEquipedMenScore(population.EmploymentRatio.Amount(population.Amount)[2],
                            type);
                    }

                case MilitaryEquipmentType.Navy:
                    {
                        return GetEquipedMenScore(population.EmploymentRatio.Amount(population.Amount)[3],
                            type);
                    }

                case MilitaryEquipmentType.Airforce:
                    {
                        return GetEquipedMenScore(population.EmploymentRatio.Amount(population.Amount)[4],
                            type);
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        #endregion
    }
}
