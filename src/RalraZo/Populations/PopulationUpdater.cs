/*
 * Advances a population by one day, changing it in place. It first ages people up a band, then
 * removes old-age and rate-based deaths, then adds newborns, and finally shifts social-class
 * shares downward. The net change it returns is births minus deaths, both measured against the
 * amount taken after aging.
 */
#region
using System;
using RalraZo.Logging;
using RalraZo.Tools;
#endregion

namespace RalraZo.Populations;

public static class PopulationUpdater {
	#region Methods

	public static decimal UpdatePopulation(Population population, double medicineLevel, double infrastructureLevel, double warLevel) {
		if (population == null) {
			LogEvent.LogAnEvent("PopulationUpdater.UpdatePopulation received population == null", LogLevel.Error);
			return 0;
		}

		AgePopulation(population);

		// This is read after aging; Move only shifts shares within the age attribute.
		var startAmount = population.Amount;

		var deaths = CalculateDeaths(population, startAmount, medicineLevel, infrastructureLevel);

		var deathAmount = startAmount * deaths;

		var births = CalculateBirths(population, startAmount, medicineLevel, infrastructureLevel);

		var birthAmount = startAmount * births;

		PovertyIncrease(population, warLevel);

		return birthAmount - deathAmount;
	}

	/// <summary>
	/// The last band is skipped here because its outflow is handled as deaths in CalculateDeaths.
	/// </summary>
	private static void AgePopulation(Population population) {
		for (int i = 0; i < population.AgeGroupRatio.Percentages.Length - 1; i++) {
			// Ten-year bands make 3650 days, so 1/3650 of a band moves up each day, plus the
			// carried fraction. A band of 36,500 moves 10 people; a band of 1,000 moves 0.274,
			// which is carried until it reaches a whole person. The amounts are recomputed for
			// every band, so people moved up in one pass are counted in the next band's aging.
			var ageAmount = (decimal) population.AgeGroupRatio.Amount(population.Amount)[i] / 3650m + population.AgeGroupRatio.BuildUpAging[i];

			population.Move((ulong) Math.Floor(ageAmount), Population.Attribute.AgeGroup, i, i + 1);

			population.AgeGroupRatio.BuildUpAging[i] = ageAmount - (ulong) Math.Floor(ageAmount);
		}
	}

	private static decimal CalculateDeaths(Population population, ulong populationAmount, double medicineLevel, double infrastructureLevel) {
		if (populationAmount == 0) return 0;

		// These are the people aging out of the last band, which is treated as dying.
		var lastGroupAmount = (decimal) population.AgeGroupRatio.Amount(populationAmount)[population.AgeGroupRatio.BuildUpAging.Length - 1] / 3650m + population.AgeGroupRatio.BuildUpAging[population.AgeGroupRatio.BuildUpAging.Length - 1];

		var deathPopulation = new Population(0, 0);
		deathPopulation.AgeGroupRatio.Percentages[population.AgeGroupRatio.BuildUpAging.Length - 1] = 1;

		population.AgeGroupRatio.BuildUpAging[population.AgeGroupRatio.BuildUpAging.Length - 1] = lastGroupAmount - (ulong) Math.Floor(lastGroupAmount);

		population.Remove((ulong) Math.Floor(lastGroupAmount));

		var dailyDeathRate = GetDailyDeathRate(population.SocialClassRatio.Percentages[0], medicineLevel, infrastructureLevel);

		var deathAmount = populationAmount * dailyDeathRate;

		// If the expected deaths are no more than those aging out, the aged-out people are the
		// only deaths. The returned rate is then their fraction of the starting amount.
		if (deathAmount <= lastGroupAmount) return lastGroupAmount / populationAmount;

		deathAmount -= lastGroupAmount;

		// Any remaining deaths are spread across the age bands with Maths.DistributeIncreasing,
		// and those people are removed band by band.
		var deathsByAge = new Population {
			AgeGroupRatio = {
				Percentages = Maths.DistributeIncreasing(deathPopulation.AgeGroupRatio.Percentages.Length)
			}
		};

		deathsByAge.Add(deathAmount);

		population.Remove(deathsByAge);

		return dailyDeathRate;
	}

	private static decimal GetDailyDeathRate(decimal poverty, double medicineLevel, double infrastructureLevel) {
		// Example: poverty 0.3, medicine 50 and infrastructure 50 give (2+0.3-0.5-0.5)/100/365,
		// about 0.0000356 per day.
		var rate = ((decimal) 2 + poverty - (decimal) medicineLevel / 1e2m - (decimal) infrastructureLevel / 1e2m) / 1e2m / 365m;

		if (rate < 0) LogEvent.LogAnEvent($"Death rate should be positive, but is {rate} for arguments {poverty}, {medicineLevel} and {infrastructureLevel}", LogLevel.Error);

		return rate;
	}

	private static decimal CalculateBirths(Population population, ulong populationAmount, double medicineLevel, double infrastructureLevel) {
		var dailyBirthRate = GetDailyBirthRate(population.SocialClassRatio.Percentages[0], medicineLevel, infrastructureLevel);

		// Births come from the fertile age share times the share at Sex index 1, the amount and
		// the daily rate; the returned rate is taken over the whole population.
		var birthRate = population.AgeGroupRatio.CanHaveChildPercentage() * population.SexRatio.Percentages[1] * dailyBirthRate;
		var newbornAmount = birthRate * populationAmount;

		// Newborns are placed in band 0 and at index 0 of employment and education. Their other
		// attributes stay all zero, so Add keeps the existing shares for those attributes.
		var birthPopulation = new Population(0, 0);
		birthPopulation.AgeGroupRatio.Percentages[0] = 1.0m;
		birthPopulation.EmploymentRatio.Percentages[0] = 1.0m;
		birthPopulation.EducationRatio.Percentages[0] = 1.0m;

		birthPopulation.Add(newbornAmount);

		population.Add(birthPopulation);

		return birthRate;
	}

	private static decimal GetDailyBirthRate(decimal poverty, double medicineLevel, double infrastructureLevel) {
		// The base yearly rate is raised by poverty, medicine and infrastructure, then divided by
		// 50 and by 365.
		var rate = (Globals.YearlyBaseBirthRate + poverty + (decimal) medicineLevel / 1e2m + (decimal) infrastructureLevel / 1e2m) / 50m / 365m;

		if (rate < 0) LogEvent.LogAnEvent($"Birth rate should be positive, but is {rate} for arguments {poverty}, {medicineLevel} and {infrastructureLevel}", LogLevel.Error);

		return rate;
	}

	private static void PovertyIncrease(Population population, double warLevel) {
		// Each cap is 0.001*(war+1)/(1000*education coefficient). At war level 0 with a
		// coefficient of 1 that is 0.000001. Min keeps the move within the source share, and the
		// move from index 2 to 1 runs before the move from 1 to 0.
		var middleClassAmount = Math.Min(population.SocialClassRatio.Percentages[2], 0.001m * ((decimal) warLevel + 1) / (1e3m * population.EducationRatio.EducationCoefficient()));
		population.SocialClassRatio.Move(2, 1, middleClassAmount);

		var poorAmount = Math.Min(population.SocialClassRatio.Percentages[1], 0.001m * ((decimal) warLevel + 1) / (1e3m * population.EducationRatio.EducationCoefficient()));
		population.SocialClassRatio.Move(1, 0, poorAmount);
	}

	#endregion
}
