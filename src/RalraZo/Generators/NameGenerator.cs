namespace RalraZo.Generators;

/// <summary>
/// Base of the name generators: builds pronounceable made-up words.
/// </summary>
public class NameGenerator
{
    private const string Consonants = "bcdfghklmnprstvz";
    private const string Vowels = "aeiou";

    /// <summary>
    /// A capitalised word of the given length whose letters alternate between consonants and
    /// vowels, starting with either.
    /// </summary>
    public static string WordGenerator(int length)
    {
        var letters = new char[length];
        var vowel = Globals.Rnd.Next(2) == 0;
        for (var i = 0; i < length; i++)
        {
            letters[i] = vowel ? Vowels[Globals.Rnd.Next(Vowels.Length)] : Consonants[Globals.Rnd.Next(Consonants.Length)];
            vowel = !vowel;
        }
        if (length > 0) letters[0] = char.ToUpper(letters[0]);
        return new string(letters);
    }
}
