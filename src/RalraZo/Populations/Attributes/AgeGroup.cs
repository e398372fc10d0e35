/*
 * Holds the share of a population in each of twelve ten-year age bands, plus a per-band carry of
 * fractional people still waiting to move up to the next band. The default constructor seeds a
 * young-weighted distribution, and CanHaveChildPercentage reads off the fertile bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RalraZo.Populations.Attributes;

public class AgeGroup : PopulationAttribute {
	#region Constant

	public const int AgeWindows = 10;

	#endregion

	#region Structs and Enums

	/// <summary>
	/// Age groups
	/// </summary>
	public enum Values {
		Ages_0_to_10,
		Ages_11_to_20,
		Ages_21_to_30,
		Ages_31_to_40,
		Ages_41_to_50,
		Ages_51_to_60,
		Ages_61_to_70,
		Ages_71_to_80,
		Ages_81_to_90,
		Ages_91_to_100,
		Ages_101_to_110,
		Ages_111_to_120,
	}

	#endregion

	#region Constructors

	[JsonConstructor]
	public AgeGroup(decimal[] percentages, decimal[] buildUpAging) : base(percentages) {
		// The carry array is taken as deserialized; its length is not checked against the band
		// count.
		BuildUpAging = buildUpAging;
	}

	/// <summary>
	/// Creates an age group, either empty or with the default starting percentages
	/// </summary>
	public AgeGroup(bool empty = false) : base(Enum.GetNames(typeof(Values)).Length, false) {
		// One carry slot per band, all starting at zero. PopulationUpdater adds to and drains
		// these slots on each update.
		BuildUpAging = new decimal[Enum.GetNames(typeof(Values)).Length];
		if (empty) {
			Reset(empty);
			return;
		}

		decimal[] startPercentages = new decimal[BuildUpAging.Length];

		// The eight seeded shares sum to exactly 1.00, and bands 8 to 11 start empty.
		startPercentages[0] = 0.23m;
		startPercentages[1] = 0.20m;
		startPercentages[2] = 0.17m;

		startPercentages[3] = 0.14m;

		startPercentages[4] = 0.11m;
		startPercentages[5] = 0.08m;

		startPercentages[6] = 0.05m;
		startPercentages[7] = 0.02m;

		startPercentages[8] = 0.00m;
		startPercentages[9] = 0.00m;
		startPercentages[10] = 0.00m;
		startPercentages[11] = 0.00m;

		Percentages = startPercentages;
	}

	public AgeGroup(IEnumerable<decimal> startPercentages) : base(Enum.GetNames(typeof(Values)).Length, startPercentages) {
		BuildUpAging = new decimal[Enum.GetNames(typeof(Values)).Length];
	}

	#endregion

	#region Properties

	public decimal[] BuildUpAging { get; set; }

	#endregion

	#region Methods

	/// <summary>
	/// The percentage of the population that can have children. 0-10 and 61+ are not fertile.
	/// </summary>
	public decimal CanHaveChildPercentage() {
		var total = Percentages.Sum();

		// Subtracting band 0 and bands 6 to 11 from the total leaves bands 1 to 5 (ages 11 to 60).
		// With the default shares this gives 0.20+0.17+0.14+0.11+0.08 = 0.70. Because the actual
		// sum is used rather than 1, an all-zero array gives 0.
		var thisPopPercentage = total - Percentages[(int) Values.Ages_0_to_10] - Percentages[(int) Values.Ages_101_to_110] - Percentages[(int) Values.Ages_111_to_120] - Percentages[(int) Values.Ages_91_to_100] - Percentages[(int) Values.Ages_81_to_90] - Percentages[(int) Values.Ages_71_to_80] - Percentages[(int) Values.Ages_61_to_70];

		return thisPopPercentage;
	}
	
	#endregion
}
