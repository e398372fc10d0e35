using RalraZo.Populations;

namespace RalraZo.Generators;

public class CountryNameGenerator : NameGenerator
{
    private static readonly string[] SmallTitles = ["Principality of", "Duchy of", "Free State of"];
    private static readonly string[] MiddleTitles = ["Republic of", "Kingdom of", "Grand Duchy of"];
    private static readonly string[] LargeTitles = ["Empire of", "Kingdom of", "Republic of", "Federation of"];

    /// <summary>
    /// A name that is not among the existing ones and no longer than
    /// Globals.MaxCountryNameCharacterLength; the title follows the size of the population.
    /// </summary>
    public static string GenerateCountryName(IEnumerable<string> existingNames, Population population)
    {
        var titles = population.Amount < Globals.MaxPopulationSizeSmallCountry ? SmallTitles
            : population.Amount < Globals.MinPopulationSizeLargeCountry ? MiddleTitles : LargeTitles;
        var existing = existingNames.ToHashSet();
        string name;
        do
        {
            var word = WordGenerator(Globals.Rnd.Next(4, 10));
            // One name in three is the bare word, without a title.
            name = Globals.Rnd.Next(3) == 0 ? word : $"{titles[Globals.Rnd.Next(titles.Length)]} {word}";
        } while (existing.Contains(name) || name.Length > Globals.MaxCountryNameCharacterLength);
        return name;
    }
}
