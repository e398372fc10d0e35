/*
 * Builds a battle name by choosing a random prefix phrase from a list that depends on the battle
 * type and appending a generated word; any type other than Land, Sea or Air falls back to the two
 * generic prefixes.
 */
using System.Collections.Generic;
using RalraZo.Battles;

namespace RalraZo.Generators;

public class BattleNameGenerator : NameGenerator
{
    public static string GenerateBattleName(int minlength = 3, int maxlength = 10, BattleType type = BattleType.Undefined)
    {
        List<string> startWord;
        if (type == BattleType.Land)
            startWord = new List<string>
            {
                // land battles
                "The Battle of",
                "Battle of",
                "The Siege of",
                "The Conquest of",
                "The Occupation of",
                "The Skirmish at",
                "The Action of",
                "The Affair of",
                "The Raid of"
            };
        else if (type == BattleType.Sea)
            //sea battles
            startWord = new List<string>
            {
                "The Battle of",
                "Battle of",
                "The Sea Battle of",
                "The raid of",
                "The Bombardment of"
            };
        else if (type == BattleType.Air)
            startWord = new List<string>
            {
                "The Battle of",
                "Battle of",
                "The Air Battle of",
                "The Battle for the skies of",
                "The raid of",
                "The Bombardment of"
            };
        else
            // undefined fallback
            startWord = new List<string>
            {
                "The Battle of",
                "Battle of"
            };

        // WordGenerator comes from the NameGenerator base; adding 1 to maxlength makes the length
        // range inclusive, so the defaults give words of 3 to 10 letters. A Sea battle might yield
        // "The Sea Battle of" followed by a space and the word.
        return startWord[Globals.Rnd.Next(startWord.Count)] + " " +
               WordGenerator(Globals.Rnd.Next(minlength, maxlength + 1));
    }
}
