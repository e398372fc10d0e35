/*
 * Keeps a fixed table of English texts keyed by lower-case ids, with titles and messages in
 * matching _title and _message pairs, and looks a key up on request. Placeholders such as
 * {war.Name} stay in the text for the caller to fill in. A missing key comes back as the key
 * itself, so an absent entry would show in an event as a raw id ending in _title or _message,
 * which the event tests reject.
 */
namespace CenturyLocalization;

/// <summary>
/// English texts for the keys the libraries ask for; placeholders in braces are replaced by the
/// callers. A front end may set another instance in Globals.Localization.
/// </summary>
public class Localization
{
    /// <summary>
    /// Indexer initialisers assign rather than add, so a repeated key would keep the later text
    /// instead of throwing.
    /// </summary>
    private readonly Dictionary<string, string> _texts = new()
    {
        ["defaultwar_title"] = "War declared",
        ["defaultwar_message"] = "{war.Attackers[0].Name} has declared war on {war.Defenders[0].Name}. The {war.Name} has begun.",
        ["defaultwar_message_infamy"] = "The infamy of {highInfamyCountry.Name} has grown too great: {attacker1.Name} and {attacker2.Name} have declared war on it.",
        ["world_war_title"] = "World war",
        ["world_war_message"] = "Tensions between the nations have reached their breaking point. The {war.Name} has begun.",
        ["annexed_title"] = "Nation absorbed",
        ["annexed_message"] = "{countryToDelete.Name} became so small and insignificant that {inherited.Name} has absorbed it.",
        ["inconclusive_title"] = "The {warToRemove.Name} ends",
        ["inconclusive_message"] = "With one side gone, the {warToRemove.Name} ends without a victor.",
        ["new_century_title"] = "A new century",
        ["new_century_message"] = "A new century begins. What will it bring to the nations of the world?",
        ["new_year_title"] = "Happy new year",
        ["new_year_message"] = "Another year begins for the nations of the world.",
        ["victoria_title"] = "Queen Victoria dies",
        ["victoria_message"] = "Queen Victoria has died after more than sixty years on the throne. The nation mourns, and the costs of her funeral fall on the treasury.",
        ["money"] = "Money",
        ["infamy"] = "Infamy",
        ["war_level"] = "War level",
        ["world_tension"] = "World tension",
        ["healthcare"] = "Healthcare",
        ["infrastructure"] = "Infrastructure",
        ["education"] = "Education",
        ["one_time_investment"] = "one-time investment",
        ["war"] = "War",
        ["rifles"] = "Rifles",
        ["tanks"] = "Tanks",
        ["smallships"] = "Small ships",
        ["mediumships"] = "Medium ships",
        ["largeships"] = "Large ships",
        ["fighters"] = "Fighters",
        ["bombers"] = "Bombers",
    };

    /// <summary>
    /// The text for the key; an unknown key is returned as it is.
    /// </summary>
    public string GetText(string key)
    {
        // The dictionary uses the default ordinal, case-sensitive string comparer, so "Money" is
        // not found and comes back unchanged while "money" gives the text.
        return _texts.TryGetValue(key, out var text) ? text : key;
    }
}
