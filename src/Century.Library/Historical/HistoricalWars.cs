/*
 * Supplies the scripted wars of the historical scenario: two wars already running at the start,
 * built directly as War objects from a country list, and a table of dated war templates that the
 * daily trigger queries. Countries are referenced only by numeric IDs, so those IDs must match the
 * IDs in the historical country list. GetWars returns every template that starts on a given day,
 * and the caller decides whether each war actually starts.
 */
using RalraZo.Wars;
using Century.Library.Wars;
using RalraZo.Countries;

namespace Century.Library.Historical;

static class HistoricalWars
{
    /// <summary>
    /// Entries are not in date order; for example, the Second Balkan War has an earlier date than
    /// the Urtatagai conflict but is listed after it. This does no harm because GetWars scans the
    /// whole array on every call. Templates that omit Goal keep the default that WarTemplate gives
    /// that property.
    /// </summary>
    private static readonly WarTemplate[] historicalWars =
    [
        new()
        {
            Name = "Korean invasion of Manchuria",
            Attackers = [14],
            Defenders = [1],
            StartDate = new DateTime(1901, 3, 1),
            WarType = WarType.Normal,
            Goal = WarGoal.Punitive
        },
        new()
        {
            Name = "Venezuelan crisis",
            Attackers = [5, 2, 10],
            Defenders = [35],
            StartDate = new DateTime(1902, 12, 9),
            WarType = WarType.Intervention,
            Goal = WarGoal.Blockade
        },
        new()
        {
            Name = "British expedition to Tibet",
            Attackers = [2],
            Defenders = [1],
            StartDate = new DateTime(1903, 12, 1),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "Russo-Japanese War",
            Attackers = [8],
            Defenders = [3],
            StartDate = new DateTime(1904, 2, 8),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "War of 1907",
            Attackers = [41],
            Defenders = [46, 44],
            StartDate = new DateTime(1907, 6, 11),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "Dutch–Venezuelan crisis",
            Attackers = [7],
            Defenders = [35],
            StartDate = new DateTime(1908, 11, 26),
            WarType = WarType.Intervention,
            Goal = WarGoal.Blockade
        },
        new()
        {
            Name = "French conquest of Morocco",
            Attackers = [9],
            Defenders = [28],
            StartDate = new DateTime(1907, 3, 19),
            WarType = WarType.Normal,
            Goal = WarGoal.Conquest
        },
        new()
        {
            Name = "Italo-Turkish War",
            Attackers = [10],
            Defenders = [11],
            StartDate = new DateTime(1911, 9, 29),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "First Balkan War",
            Attackers = [29, 24, 34, 48],
            Defenders = [11],
            StartDate = new DateTime(1912, 10, 8),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "Urtatagai conflict",
            Attackers = [3],
            Defenders = [23],
            StartDate = new DateTime(1913, 11, 01),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "Second Balkan War",
            Attackers = [29],
            Defenders = [34, 22, 24, 48, 11],
            StartDate = new DateTime(1913, 6, 29),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "United States occupation of Veracruz",
            Attackers = [4],
            Defenders = [15],
            StartDate = new DateTime(1914, 4, 21),
            WarType = WarType.Normal
        },
        new()
        {
            Name = "British annexation of the Abuja Emirate",
            Attackers = [2],
            Defenders = [56],
            StartDate = new DateTime(1902, 1, 1),
            WarType = WarType.Normal,
            Goal = WarGoal.Conquest
        },
        new()
        {
            Name = "Dutch annexation of Aceh",
            Attackers = [7],
            Defenders = [57],
            StartDate = new DateTime(1903, 1, 1),
            WarType = WarType.Normal,
            Goal = WarGoal.Conquest
        }
    ];

    /// <summary>
    /// Builds the two wars already under way when the scenario opens, with start dates earlier than
    /// the scenario start and preset war scores. List.Find returns null when no country has the
    /// requested ID, so a missing ID puts a null entry into that side's list instead of failing
    /// here.
    /// </summary>
    public static List<War> Get1900Wars(List<ICountry> countries)
    {
        List<War> wars = [];

        #region SecondBoerWar
        DateTime startDateBoerWar = new(1899, 10, 11);
        List<ICountry> attackersBoerWar = [countries.Find(i => i.Id == 2)];
        List<ICountry> defendersBoerWar =
        [
            countries.Find(i => i.Id == 47),
            countries.Find(i => i.Id == 58)
        ];
        // WarScore is set by the object initializer right after construction. This war starts at
        // -50, while the Boxer Rebellion below starts at +50.
        War boerWar = new(attackersBoerWar, defendersBoerWar, WarType.Normal, startDateBoerWar, WarGoal.Conquest)
        {
            Name = "Second Boer War",
            WarScore = -50
        };
        wars.Add(boerWar);
        #endregion

        #region BoxerRebellion
        DateTime startDateBoxerRebellion = new(1899, 10, 18);
        // There are eleven attackers against one defender, and the order of the IDs here sets the
        // order of the attacker list passed to War.
        List<ICountry> attackersBoxerRebellion =
        [
            countries.Find(i => i.Id == 2),
            countries.Find(i => i.Id == 3),
            countries.Find(i => i.Id == 8),
            countries.Find(i => i.Id == 9),
            countries.Find(i => i.Id == 5),
            countries.Find(i => i.Id == 4),
            countries.Find(i => i.Id == 10),
            countries.Find(i => i.Id == 6),
            countries.Find(i => i.Id == 7),
            countries.Find(i => i.Id == 12),
            countries.Find(i => i.Id == 20)

        ];
        List<ICountry> defendersBoxerRebellion =
        [
            countries.Find(i => i.Id == 1)
        ];
        War boxerRebellion = new(attackersBoxerRebellion, defendersBoxerRebellion, WarType.Normal, startDateBoxerRebellion, WarGoal.Punitive)
        {
            Name = "The Boxer Rebellion",
            WarScore = 50
        };
        wars.Add(boxerRebellion);
        #endregion

        return wars;
    }

    /// <summary>
    /// Only the Date parts are compared, so a call at any time of day on the Russo-Japanese War's
    /// start date returns that template. A day with no template returns an empty list, never null,
    /// and several templates sharing one date would all be returned.
    /// </summary>
    public static List<WarTemplate> GetWars(DateTime dateTime)
    {
        List<WarTemplate> matchingWars = [];
        foreach (WarTemplate war in historicalWars)
            if (war.StartDate.Date == dateTime.Date)
                matchingWars.Add(war);

        return matchingWars;
    }
}
