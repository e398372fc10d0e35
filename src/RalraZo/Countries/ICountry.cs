using System;
using RalraZo.Buildings;
using RalraZo.Equipments;
using RalraZo.Investments;
using RalraZo.Players;
using RalraZo.Populations;
using RalraZo.SaveAndLoad;
using RalraZo.Policies;
using RalraZo.Territories;
using System.Text.Json.Serialization;

namespace RalraZo.Countries
{
    /// <summary>
    /// Represents an individual nation.
    /// </summary>
    public interface ICountry
    {
        /// <summary>
        /// Gets the ID of the country.
        /// </summary>
        [JsonPropertyName("Id")]
        public int Id { get; }
        /// <summary>
        /// Gets or sets the flag field of the country.
        /// </summary>
        [JsonConverter(typeof(String2DArrayConverter))]
        public string[,] Flag { get; set; }
        /// <summary>
        /// Gets or sets the policies of the country.
        /// </summary>
        public CountryPolicies Policies { get; set; }
        /// <summary>
        /// Gets or sets the name of the country.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the population field of the country.
        /// </summary>
        public Population Population { get; set; }
        /// <summary>
        /// Gets or sets the armed forces of the country.
        /// </summary>
        public MilitaryEquipment ArmedForces { get; set; }
        /// <summary>
        /// Gets or sets the player type of the country.
        /// </summary>
        public PlayerType PlayerType { get; set; }
        /// <summary>
        /// Gets or sets the type of the military schools in the country.
        /// </summary>
        public MilitarySchools MilitarySchools { get; set; }
        /// <summary>
        /// Gets or sets the number of factories in the country.
        /// </summary>
        public Factories Factories { get; set; }
        /// <summary>
        /// Gets or sets the current investments and their progress in the country.
        /// </summary>
        public Investment Investments { get; set; }
        /// <summary>
        /// Gets or sets the territory data of the country.
        /// </summary>
        public Territory Territory { get; set; }
        /// <summary>
        /// Gets or sets the amount of money in the country's coffers.
        /// </summary>
        public double Money { get; set; }
        /// <summary>
        /// Gets or sets the level of healthcare in the country.
        /// </summary>
        public double HealthcareLevel { get; set; }
        /// <summary>
        /// Gets or sets the war preparedness level of the country.
        /// </summary>
        public double WarLevel { get; set; }
        /// <summary>
        /// Gets or sets the infamy level of the country.
        /// </summary>
        public double Infamy { get; set; }
        /// <summary>
        /// Gets or sets the independence date of the country.
        /// </summary>
        public DateTime IndependenceDate { get; set; }

        /// <summary>
        /// Updates the country data in yearly or monthly intervals.
        /// Regular time proceeds in days, hence the need for another update to track daily developments.
        /// </summary>
        /// <param name="date">The current date of game time.</param>
        public void AdvanceDay(DateTime date);

        /// <summary>
        /// Gets the number of people in the country in written form for better readability.
        /// </summary>
        /// <returns>A string that describes the country's population.</returns>
        public string GetPopulation();

        /// <summary>
        /// Gets the area of the nation from its territory field.
        /// </summary>
        /// <returns>A string that describes the country's territory area.</returns>
        public string GetArea();

        /// <summary>
        /// Returns the amount of money in the country's coffers as well as the most recent daily change in money.
        /// The formatting of the text depends on whether the player or the AI wants seek information.
        /// </summary>
        /// <returns>Money data in string format.</returns>
        public string[] GetMoney();

        /// <summary>
        /// Calculates the amount of money that is expected to be added to
        /// or subtracted from the country's coffers in one day.
        /// </summary>
        /// <returns>The change in the amount of money in the coffers.</returns>
        public double GetExpectedMoneyChange();
    }

    /// <summary>
    /// Describes the variety of reasons why the country might have declared independence.
    /// </summary>
    public enum NewNationReason
    {
        /// <summary>
        /// Great number of cultures living on the territory of the country.
        /// </summary>
        ManyCultures,
        /// <summary>
        /// Great number of religions living on the territory of the country.
        /// </summary>
        ManyReligions,
        /// <summary>
        /// High overall level of the country's war preparedness.
        /// </summary>
        HighWarlevel,
        Culture = ManyCultures,
        Religion = ManyReligions,
        WarLevel = HighWarlevel
    }
}
