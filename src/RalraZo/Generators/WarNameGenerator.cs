namespace RalraZo.Generators;

public class WarNameGenerator : NameGenerator
{
    /// <summary>
    /// Named after the first country of each side; a side of several countries is a coalition.
    /// </summary>
    public static string GenerateWarName(List<string> attackerNames, List<string> defenderNames)
    {
        var attacker = attackerNames.Count > 1 ? $"{attackerNames[0]} Coalition" : attackerNames[0];
        var defender = defenderNames.Count > 1 ? $"{defenderNames[0]} Coalition" : defenderNames[0];
        return GenerateWarName(attacker, defender);
    }

    public static string GenerateWarName(string attackerName, string defenderName)
    {
        return $"{attackerName} - {defenderName} War";
    }

    public static string GenerateWorldWarName(int number)
    {
        return $"World War {number}";
    }
}
