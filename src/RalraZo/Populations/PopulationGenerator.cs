/*
 * Draws a random starting population: one of ten equally likely size bands, each roughly double
 * the last, running from 1,000 up to 32,000,000, and then a uniform value within that band.
 */
using System;

namespace RalraZo.Populations;

public static class PopulationGenerator {
	public static ulong GeneratePopulation() {
		ulong amount;

		// Next(0, 10) returns 0 to 9, one value for each case.
		var distributePoint = Globals.Rnd.Next(0, 10);
		var intervalPoint = 1000;
		switch (distributePoint) {
			case 0:
				amount = (ulong) Globals.Rnd.Next(intervalPoint, intervalPoint * 60);

				break;
			case 1:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 60, intervalPoint * 125);

				break;
			case 2:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 125, intervalPoint * 250);

				break;
			case 3:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 250, intervalPoint * 500);

				break;
			case 4:
				// The upper bound is exclusive, so this band yields 500,000 to 999,999.
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 500, intervalPoint * 1000);

				break;
			case 5:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 1000, intervalPoint * 2000);

				break;
			case 6:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 2000, intervalPoint * 4000);

				break;
			case 7:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 4000, intervalPoint * 8000);

				break;
			case 8:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 8000, intervalPoint * 16000);

				break;
			case 9:
				amount = (ulong) Globals.Rnd.Next(intervalPoint * 16000, intervalPoint * 32000);
				break;
			default:
				throw new IndexOutOfRangeException("No such case in PopulationGenerator.GeneratePopulation");
		}

		return amount;
	}
}
