/*
 * Keeps a population amount, inherited from BasePopulation, together with seven attribute
 * distributions, each an array of shares that should sum to 1, or to 0 when empty. Move shifts
 * share between two entries of one attribute. Add and Remove merge or subtract another population
 * by weighting every attribute's shares by the two amounts (Amount plus Remainder), then repair
 * sums that are close to 1 or 0 through AdjustPercentages. RemovePercentage splits off a fraction
 * with the same shares. Each of these changes the shares first and only then changes the inherited
 * amount.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;
using RalraZo.Logging;
using RalraZo.Populations.Attributes;
#endregion

namespace RalraZo.Populations;

public class Population : BasePopulation {
	#region Structs and Enums

	public enum Attribute {
		Employment,
		SocialClass,
		AgeGroup,
		Sex,
		Religions,
		Cultures,
		Education,
	}

	#endregion

	#region Constructors

	/// <summary>
	/// The area is used only when not empty, to seed religions and cultures. The other five
	/// attributes only receive the empty flag.
	/// </summary>
	public Population(ulong amount = 0, double area = 0, bool empty = true) : base(amount) {
		EmploymentRatio = new Employment(empty);
		SocialClassRatio = new SocialClass(empty);
		AgeGroupRatio = new AgeGroup(empty);
		SexRatio = new Sex(empty);
		EducationRatio = new Education(empty);

		if (empty) {
			ReligionsRatio = new Religions(empty);
			CulturesRatio = new Cultures(empty);
		} else {
			ReligionsRatio = new Religions(amount, area);
			CulturesRatio = new Cultures(amount, area);
		}
	}

	[JsonConstructor]
	public Population(ulong amount, Employment employmentRatio, SocialClass socialClassRatio, AgeGroup ageGroupRatio, Sex sexRatio, Religions religionsRatio, Cultures culturesRatio, Education educationRatio) : base(amount) {
		EmploymentRatio = employmentRatio;
		SocialClassRatio = socialClassRatio;
		AgeGroupRatio = ageGroupRatio;
		SexRatio = sexRatio;
		ReligionsRatio = religionsRatio;
		CulturesRatio = culturesRatio;
		EducationRatio = educationRatio;
	}

	#endregion

	#region Properties

	[JsonPropertyName ("EmploymentRatio")]
	public Employment EmploymentRatio { get; private set; }

	[JsonPropertyName ("SocialClassRatio")]
	public SocialClass SocialClassRatio { get; private set; }

	[JsonPropertyName ("AgeGroupRatio")]
	public AgeGroup AgeGroupRatio { get; private set; }

	[JsonPropertyName ("SexRatio")]
	public Sex SexRatio { get; private set; }

	[JsonPropertyName ("ReligionsRatio")]
	public Religions ReligionsRatio { get; private set; }

	[JsonPropertyName ("CulturesRatio")]
	public Cultures CulturesRatio { get; private set; }

	[JsonPropertyName ("EducationRatio")]
	public Education EducationRatio { get; private set; }

	#endregion

	#region Methods

	/// <summary>
	/// Move an amount of population the type of some attribute to another type. Will check that there exists the appropriate amount in the fromType row. The types are index offsets, not getKey() offsets.
	/// </summary>
	/// 
	/// <param name="amount"> the amount of population to move </param>
	/// <param name="attribute"> the population attribute to move (agegroup, religion, etc.) </param>
	/// <param name="fromType"> the current population group </param>
	/// <param name="toType"> the group to move the population to </param>
	public void Move(ulong amount, Attribute attribute, int fromType, int toType) {
		if (amount == 0) return;

		if (Amount < amount) throw new ArgumentException($"Trying to move {amount} from {attribute} {fromType} to {toType}. There is currently {Amount} population");

		// Converts the head count into a share of the whole population. For example, moving 50 out
		// of 1000 gives 0.05.
		var percentage = (decimal) amount / Amount;

		var att = GetAttribute(attribute);

		// If the source entry holds less, for example 0.03 against the requested 0.05, only 0.03
		// is moved and an error is logged instead of throwing.
		if (percentage > att.Percentages[fromType]) {
			LogEvent.LogAnEvent($"Trying to move {amount} ({percentage}%). Can move {att.Percentages[fromType] * Amount} ({att.Percentages[fromType]}%) from {attribute} {fromType} to {toType}. Will move available amount", LogLevel.Error);

			percentage = att.Percentages[fromType];
		}

		att.Move(fromType, toType, percentage);
	}

	/// <summary>
	/// Maps the enum to the matching attribute object so that Move can work on any attribute
	/// through the base type. An enum value with no case throws.
	/// </summary>
	private PopulationAttribute GetAttribute(Attribute attribute) {
		switch (attribute) {
			case Attribute.Employment:
				return EmploymentRatio;
			case Attribute.SocialClass:
				return SocialClassRatio;
			case Attribute.AgeGroup:
				return AgeGroupRatio;
			case Attribute.Sex:
				return SexRatio;
			case Attribute.Religions:
				return ReligionsRatio;
			case Attribute.Cultures:
				return CulturesRatio;
			case Attribute.Education:
				return EducationRatio;
			default:
				throw new NotImplementedException($"no {attribute} in getAttribute method");
		}
	}

	public void Add(Population population, bool emptyPopulation = false) {
		// Remainder is included so that the weighting uses the fractional part of each amount as
		// well.
		decimal thisAmount = Amount + Remainder;
		decimal otherAmount = population.Amount + population.Remainder;

		EmploymentRatio.Percentages = AddPercentages(thisAmount, EmploymentRatio.Percentages, otherAmount, population.EmploymentRatio.Percentages);
		SexRatio.Percentages = AddPercentages(thisAmount, SexRatio.Percentages, otherAmount, population.SexRatio.Percentages);
		ReligionsRatio.Percentages = AddPercentages(thisAmount, ReligionsRatio.Percentages, otherAmount, population.ReligionsRatio.Percentages);
		CulturesRatio.Percentages = AddPercentages(thisAmount, CulturesRatio.Percentages, otherAmount, population.CulturesRatio.Percentages);
		EducationRatio.Percentages = AddPercentages(thisAmount, EducationRatio.Percentages, otherAmount, population.EducationRatio.Percentages);
		SocialClassRatio.Percentages = AddPercentages(thisAmount, SocialClassRatio.Percentages, otherAmount, population.SocialClassRatio.Percentages);
		AgeGroupRatio.Percentages = AddPercentages(thisAmount, AgeGroupRatio.Percentages, otherAmount, population.AgeGroupRatio.Percentages);
		// The inherited amount grows only after every attribute has been reweighted with the old
		// amounts.
		Add(otherAmount);

		// Removing a population from itself takes its amount to zero. Through RemovePercentages,
		// where the remaining total is 0, each attribute whose shares are non-zero is reset to all
		// zeros.
		if (emptyPopulation) population.Remove(population);
	}

	/// <summary>
	/// Computes the amount-weighted average of two share arrays. For example, 100 people at [0.6,
	/// 0.4] plus 300 people at [0.2, 0.8] gives [(60+60)/400, (40+240)/400] = [0.3, 0.7].
	/// </summary>
	private decimal[] AddPercentages(decimal amount1, decimal[] percentages1, decimal amount2, decimal[] percentages2) {
		if (percentages1.Length != percentages2.Length) throw new Exception("Both arrays have different sizes");

		// An all-zero side contributes nothing, so the other side's array is returned as it is.
		// This keeps empty attributes, such as newborns' unset ones, from diluting the existing
		// shares.
		if (Math.Abs(percentages2.Sum()) == 0m) return percentages1;
		if (Math.Abs(percentages1.Sum()) == 0m) return percentages2;

		var newPercentages = new decimal[percentages1.Length];
		decimal totalPopulation = amount1 + amount2;

		// When both amounts are zero there is nothing to weight by, so each entry is the plain
		// average of the two sides.
		for (int i = 0; i < percentages1.Length; i++)
			if (amount1 == 0 && amount2 == 0) newPercentages[i] = (percentages1[i] + percentages2[i]) / 2;
			else newPercentages[i] = (percentages1[i] * amount1 + percentages2[i] * amount2) / totalPopulation;

		// A sum of exactly 1 or 0 is kept as it is. Within 1e-10 it is repaired silently, and
		// within 0.01 it is repaired with a warning. Anything further off is logged as an error
		// and returned unrepaired.
		if (Math.Abs(newPercentages.Sum() - 1m) != 0 && Math.Abs(newPercentages.Sum()) != 0)
			if (Math.Abs(newPercentages.Sum() - 1m) < 0.0000000001m || Math.Abs(newPercentages.Sum()) < 0.0000000001m)
				newPercentages = AdjustPercentages(newPercentages);
			else if (Math.Abs(newPercentages.Sum() - 1m) < 0.01m) {
				newPercentages = AdjustPercentages(newPercentages);
				LogEvent.LogAnEvent($"AddPercentages gave {newPercentages.Sum()}, not 1. Adjusted", LogLevel.Warning, this);
			} else if (Math.Abs(newPercentages.Sum()) < 0.01m) {
				newPercentages = AdjustPercentages(newPercentages);
				LogEvent.LogAnEvent($"AddPercentages gave {newPercentages.Sum()}, not 0. Adjusted", LogLevel.Warning, this);
			} else LogEvent.LogAnEvent($"AddPercentages gave {newPercentages.Sum()}, not 1 or 0. {amount1}; ({string.Join(" | ", percentages1.ToArray())}); {amount2}; ({string.Join(", ", percentages2.ToArray())})", LogLevel.Error, this);

		return newPercentages;
	}

	/// <summary>
	/// Works on the given array in place and returns it. Math.Round on decimal rounds halves to
	/// even, so sums from 0.5 to 1.5 take the first branch, and a sum of exactly 0.5 takes the
	/// second.
	/// </summary>
	private static decimal[] AdjustPercentages(decimal[] percentages) {
		if (Math.Round(percentages.Sum()) == 1) {
			var max = percentages.Max();
			var indexMax = percentages.ToList().IndexOf(max);
			// Folds the whole rounding gap into the largest entry, which is the first one when
			// there is a tie. For example, [0.5, 0.3, 0.199] sums to 0.999, so 0.5 becomes 0.501
			// and the sum becomes exactly 1.
			percentages[indexMax] += 1m - percentages.Sum();
		} else if (Math.Round(percentages.Sum()) == 0) {
			var max = percentages.Max();
			var indexMax = percentages.ToList().IndexOf(max);
			// For a sum near 0, the largest entry and then the smallest remaining entry are set to
			// zero. Each is found by its first occurrence.
			percentages[indexMax] = 0;

			var min = percentages.Min();
			var indexMin = percentages.ToList().IndexOf(min);
			percentages[indexMin] = 0;
		}

		return percentages;
	}

	/// <summary>
	/// Removes a certain amount of population. The amount must be smaller than or equal to the current amount.
	/// </summary>
	/// <param name="population"> the population to be removed; its amount (Amount and Remainder) is removed according to its ratios </param>
	/// <param name="emptyPopulation"> true if the given population should be emptied </param>
	public void Remove(Population population, bool emptyPopulation = false) {
		// Only the whole-number Amount is compared here; Remainder is not part of this check.
		if (population.Amount > Amount) throw new ArgumentException($"Can't remove more population than there is. There is {Amount}, tried to remove {population.Amount}");

		// The current amount is captured before any shares change, because every attribute has to
		// be recomputed against the same starting totals.
		var amount = Amount + Remainder;
		var removeAmount = population.Amount + population.Remainder;

		EmploymentRatio.Percentages = RemovePercentages(amount, EmploymentRatio.Percentages, removeAmount, population.EmploymentRatio.Percentages, "employment");
		SexRatio.Percentages = RemovePercentages(amount, SexRatio.Percentages, removeAmount, population.SexRatio.Percentages, "sex");
		SocialClassRatio.Percentages = RemovePercentages(amount, SocialClassRatio.Percentages, removeAmount, population.SocialClassRatio.Percentages, "social class");
		AgeGroupRatio.Percentages = RemovePercentages(amount, AgeGroupRatio.Percentages, removeAmount, population.AgeGroupRatio.Percentages, "agegroup");

		ReligionsRatio.Percentages = RemovePercentages(amount, ReligionsRatio.Percentages, removeAmount, population.ReligionsRatio.Percentages, "religion");
		CulturesRatio.Percentages = RemovePercentages(amount, CulturesRatio.Percentages, removeAmount, population.CulturesRatio.Percentages, "cultures");
		EducationRatio.Percentages = RemovePercentages(amount, EducationRatio.Percentages, removeAmount, population.EducationRatio.Percentages, "education");

		Remove(removeAmount);
		if (emptyPopulation) population.Remove(population);
	}

	/// <summary>
	/// Computes the shares left after subtracting one weighted population from another. For
	/// example, 1000 people at [0.5, 0.5] minus 200 people at [1, 0] gives [(500-200)/800, 500/800]
	/// = [0.375, 0.625].
	/// </summary>
	private decimal[] RemovePercentages(decimal currentAmount, decimal[] currentPercentages, decimal amountToRemove, decimal[] PercentagesToRemove, string type) {
		if (currentPercentages.Length != PercentagesToRemove.Length) throw new Exception("Percentage arrays have different lengths");
		// Both inputs must already sum to within 1e-10 of 1 or of 0, otherwise this throws before
		// anything is computed.
		if (Math.Abs(currentPercentages.Sum() - 1) > 0.0000000001m && Math.Abs(currentPercentages.Sum()) > 0.0000000001m) throw new Exception($"currentPercentages gave {currentPercentages.Sum()}, not 1 or 0. Has: {string.Join(";", currentPercentages)}");
		if (Math.Abs(PercentagesToRemove.Sum() - 1) > 0.0000000001m && Math.Abs(PercentagesToRemove.Sum()) > 0.0000000001m) throw new Exception($"PercentagesToRemove gave {PercentagesToRemove.Sum()}, not 1 or 0. Has: {string.Join(";", PercentagesToRemove)}");
		if (Math.Abs(PercentagesToRemove.Sum()) == 0m) return currentPercentages;
		if (Math.Abs(currentPercentages.Sum()) == 0m) return PercentagesToRemove;

		var newPercentages = new decimal[currentPercentages.Length];
		decimal totalAmount = currentAmount - amountToRemove;

		// If both amounts are zero, or everything is removed, all entries come back as zero.
		if ((currentAmount == 0 && amountToRemove == 0 )|| totalAmount == 0) return newPercentages;

		// If an entry would go negative by less than half a person, it is clamped to 0. If it
		// would go negative by more, an error is logged and that entry stays at its default of 0.
		for (int i = 0; i < currentPercentages.Length; i++)
			if (PercentagesToRemove[i] * amountToRemove > currentPercentages[i] * currentAmount) {
				if (PercentagesToRemove[i] * amountToRemove - currentPercentages[i] * currentAmount < 0.5m) newPercentages[i] = 0;
				else
					LogEvent.LogAnEvent($"Can't remove more pop than there is. have {currentPercentages[i] * currentAmount}, tried to remove {PercentagesToRemove[i] * amountToRemove}. Type {type}, index {i}", LogLevel.Error);
			} else if (Math.Abs(PercentagesToRemove[i] * amountToRemove - currentPercentages[i] * currentAmount) == 0) { newPercentages[i] = 0; } else
				newPercentages[i] = (currentPercentages[i] * currentAmount - PercentagesToRemove[i] * amountToRemove) / totalAmount;

		// This uses the same tiered repair as AddPercentages, but the silent tier here reaches
		// 1e-6 instead of 1e-10.
		if (Math.Abs(newPercentages.Sum() - 1) != 0 && Math.Abs(newPercentages.Sum()) != 0)
			if (Math.Abs(newPercentages.Sum() - 1m) < 0.000001m || Math.Abs(newPercentages.Sum()) < 0.000001m)
				newPercentages = AdjustPercentages(newPercentages);
			else if (Math.Abs(newPercentages.Sum() - 1m) < 0.01m) {
				newPercentages = AdjustPercentages(newPercentages);
				LogEvent.LogAnEvent($"RemovePercentages gave {newPercentages.Sum()}, not 1. Adjusted", LogLevel.Warning, this);
			} else if (Math.Abs(newPercentages.Sum()) < 0.01m) {
				newPercentages = AdjustPercentages(newPercentages);
				LogEvent.LogAnEvent($"RemovePercentages gave {newPercentages.Sum()}, not 0. Adjusted", LogLevel.Warning, this);
			} else
				LogEvent.LogAnEvent(
					$"RemovePercentages gave {newPercentages.Sum()}, not 1 or 0. " +
					$"\nHad: {currentAmount}pop; ({string.Join(" | ", currentPercentages.ToArray())}); " +
					$"\nRemoved: {amountToRemove}pop; ({string.Join(", ", PercentagesToRemove.ToArray())})." +
					$"\nNow: ({string.Join(", ", newPercentages.ToArray())}).",
					LogLevel.Error, this);

		return newPercentages;
	}

	/// <summary>
	/// Removes a certain percentage of the population. The population amount gets reduced accordingly, and a new population with the same amount and ratios as the removed amount is returned
	/// </summary>
	/// <param name="percentage"> between 0 and 1 </param>
	/// <returns> a new population </returns>
	/// <exception cref="ArgumentException"> if the percentage is not between 0 and 1 </exception>
	public Population RemovePercentage(decimal percentage) {
		if (percentage > 1 || percentage < 0) throw new ArgumentException($"Percentage must be between 0 and 100. Got {percentage}");
		// The removed amount is a decimal, so a fraction of a person can be split off.
		decimal amount = Amount * percentage;

		Remove(amount);

		// Taking a uniform fraction of a population keeps its ratios, so the split-off population
		// receives the current share arrays of each attribute.
		var removedPopulation = new Population {
			AgeGroupRatio = {
				Percentages = AgeGroupRatio.Percentages
			},
			EmploymentRatio = {
				Percentages = EmploymentRatio.Percentages
			},
			ReligionsRatio = {
				Percentages = ReligionsRatio.Percentages
			},
			SexRatio = {
				Percentages = SexRatio.Percentages
			},
			SocialClassRatio = {
				Percentages = SocialClassRatio.Percentages
			},
			CulturesRatio = {
				Percentages = CulturesRatio.Percentages
			},
			EducationRatio = {
				Percentages = EducationRatio.Percentages
			}
		};
		// The new population starts with amount 0, so after this call it holds exactly the removed
		// amount. For example, 0.25 of 1000 gives 250.
		removedPopulation.Add(amount);

		return removedPopulation;
	}

	public override string ToString() {
		var sb = new StringBuilder();

		sb.Append($"Population: {Amount}, Remainder: {Remainder}\n");

		sb.Append("Ages: ");
		// Each entry is labelled with its attribute's enum name and printed as a percentage with
		// three decimals. The same pattern is used for every attribute below.
		for (int i = 0; i < AgeGroupRatio.Percentages.Length; i++) sb.Append($"{(AgeGroup.Values) i}: {AgeGroupRatio.Percentages[i]:P3}, ");

		sb.Append("\nCultures: ");
		for (int i = 0; i < CulturesRatio.Percentages.Length; i++) sb.Append($"{(Cultures.Values) i}: {CulturesRatio.Percentages[i]:P3}, ");

		sb.Append("\nEmployment: ");
		for (int i = 0; i < EmploymentRatio.Percentages.Length; i++) sb.Append($"{(Employment.Values) i}: {EmploymentRatio.Percentages[i]:P3}, ");

		sb.Append("\nReligions: ");
		for (int i = 0; i < ReligionsRatio.Percentages.Length; i++) sb.Append($"{(Religions.Values) i}: {ReligionsRatio.Percentages[i]:P3}, ");

		sb.Append("\nSex: ");
		for (int i = 0; i < SexRatio.Percentages.Length; i++) sb.Append($"{(Sex.Values) i}: {SexRatio.Percentages[i]:P3}, ");

		sb.Append("\nSocial class: ");
		for (int i = 0; i < SocialClassRatio.Percentages.Length; i++) sb.Append($"{(SocialClass.Values) i}: {SocialClassRatio.Percentages[i]:P3}, ");

		sb.Append("\nEducation: ");
		for (int i = 0; i < EducationRatio.Percentages.Length; i++) sb.Append($"{(Education.Values) i}: {EducationRatio.Percentages[i]:P3}, ");

		return sb.ToString();
	}

	#endregion
}
