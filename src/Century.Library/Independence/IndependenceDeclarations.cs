/*
 * Splits part of one country's population off into a new country, under one of three triggers: a
 * high war level, religious diversity or cultural diversity. Each public entry point picks a
 * parent through its matching Find helper, which skips the caller's excluded countries and any
 * country not above MinimumPopulationForIndependence. It then removes a share of the parent's
 * population. An empty share is dropped with an error and one under the minimum is added back to
 * the parent; otherwise a Country is built from it and added to the shared World.Countries list.
 * PopulateEventOptionsAndAction then prepares the peace or war follow-up, and
 * TriggerIndependenceEvent announces the new nation with it, with shared state held on
 * Constants.Constants.World, Globals and the static minimum.
 */
#region

using RalraZo;
using RalraZo.Events;
using RalraZo.Populations;
using static RalraZo.Populations.Attributes.Cultures;
using static RalraZo.Populations.Attributes.Religions;
using RalraZo.Tools;
using RalraZo.Wars;
using Century.Library.Constants;
using Century.Library.Implementations;
using Century.Library.Events;
using Century.Library.Wars;

#endregion

namespace Century.Library.Independence;

/// <summary>
///     This scenario happens for a number of reasons around the world.
/// </summary>
public static class IndependenceDeclarations
{
    /// <summary>
    /// Head-count threshold used twice: a parent must have strictly more people than this to be
    /// picked by the Find helpers, and a split-off population must have at least this many to
    /// become a country.
    /// </summary>
    private static ulong MinimumPopulationForIndependence = 800L;

    /// <summary>
    ///     Most likely to fire when a parent country has a war level over 10%.
    ///     The idea is that the civil war that leads to a declaration of independence is complemented
    ///     with a revolution by the population, leading to the former state seceding as a new country.
    /// </summary>
    public static void CreateNewNationByHighWarlevel(List<RalraZo.Countries.ICountry> excludedCountries)
    {
        // The chosen parent has the highest war level among countries that are not excluded and
        // are above the minimum population.
        var parent = FindParentByWarlevel(excludedCountries);
        // Nothing happens, and nothing is logged, unless the chosen parent's war level exceeds the
        // global threshold; since it holds the highest eligible war level, no other eligible
        // country would pass either.
        if (parent.WarLevel > Globals.MinWarLevelForWarLevelIndependence)
        {
            // Random.Next(1, 90) returns 1 to 89, so between 1% and 89% of the parent leaves; a
            // roll of 45 becomes 0.45.
            var newCountryPopulation = parent.Population.RemovePercentage(
                Convert.ToDecimal(Globals.Rnd.Next(1, 90)) / 100);

            // An empty split is logged as an error and abandoned, since there is nothing to give
            // back to the parent.
            if (newCountryPopulation.Amount == 0)
            {
                Constants.Constants.World.LogError(Constants.Constants.World.Date, "0 population in NewNationReason.HighWarLevel");
                return;
            }

            // A split that is too small is handed back to the parent, so no people are lost and no
            // country is created.
            if (newCountryPopulation.Amount < MinimumPopulationForIndependence)
            {
                Constants.Constants.World.LogWarning(Constants.Constants.World.Date,
                    $"{newCountryPopulation.Amount} population in NewNationReason.HighWarLevel too low for new nation. Needs to be {MinimumPopulationForIndependence}. Country: {parent.Name} Population: {parent.Population.Amount}");
                parent.Population.Add(newCountryPopulation, false);
                return;
            }

            // The new Country gets a fresh name from the world's name list, the current date, the
            // split-off population and the parent.
            var newCountry = new Country(Constants.Constants.World.GetNameList(), Constants.Constants.World.Date,
                newCountryPopulation, parent);

            // The country is registered in the world before the event fires, so the peace or war
            // follow-up acts on a country that already exists.
            Constants.Constants.World.Countries.Add(newCountry);
            PopulateEventOptionsAndAction(parent, newCountry, out var eventOptions, out var action);
            // Both percentages are the new country's share of the combined total, truncated by the
            // int cast: an area of 200 beside a parent left with 800 reads 20%.
            var message = $"{newCountry.Name} declared independence from their former oppressors, war-torn {parent.Name}. " +
                          $"{newCountry.Name} has an area of {Strings.UserFriendlyArea(newCountry.Territory.Area)} " +
                          $"({(int)(newCountry.Territory.Area * 100 / (newCountry.Territory.Area + parent.Territory.Area))}% of {parent.Name}) " +
                          $"and a population of {Strings.UserFriendlyNumber(newCountry.Population.Amount)} " +
                          $"({(int)(newCountry.Population.Amount * 100 / (newCountry.Population.Amount + parent.Population.Amount))}% of {parent.Name})";
            // The event is announced last, once the country is registered and its follow-up is
            // ready.
            TriggerIndependenceEvent(parent, newCountry, eventOptions, action, message);
        }
    }

    /// <summary>
    /// Splits off the smallest religious minority that is still large enough to stand alone,
    /// removes those people from the parent, rescales the parent's remaining religion shares, gives
    /// the new country that single religion and announces the result.
    /// </summary>
    public static void CreateNewNationByReligion(List<RalraZo.Countries.ICountry> excludedCountries)
    {
        // The parent is the eligible country whose largest religion share is smallest, that is,
        // the most religiously mixed one.
        var parent = FindParentByReligion(excludedCountries);

        // decimal.MaxValue is a sentinel meaning no religion has qualified yet; religionIndex only
        // means something once the sentinel has been replaced.
        var smallestValidReligionPercentage = decimal.MaxValue;
        var religionIndex = 0;
        // Example: 10,000 people with shares 0.60, 0.30, 0.07 and 0.03 give head counts 6,000,
        // 3,000, 700 and 300; only the first two exceed 800, and 0.30 is the smaller of those, so
        // index 1 leaves.
        for (var i = 0; i < parent.Population.ReligionsRatio.Percentages.Length; i++)
        {
            // Picks the smallest religion share whose head count (share times population) still
            // exceeds MinimumPopulationForIndependence, so the smallest minority that can stand
            // alone leaves, not the largest. A religion held by everyone is no minority and never
            // leaves.
            if (parent.Population.ReligionsRatio.Percentages[i] *
                parent.Population.Amount > MinimumPopulationForIndependence &&
                parent.Population.ReligionsRatio.Percentages[i] <
                smallestValidReligionPercentage &&
                parent.Population.ReligionsRatio.Percentages[i] < 1)
            {
                smallestValidReligionPercentage = parent.Population.ReligionsRatio.Percentages[i];
                religionIndex = i;
            }
        }

        // If the sentinel is untouched, no share qualified, and the parent is left unchanged.
        if (smallestValidReligionPercentage == decimal.MaxValue)
        {
            Constants.Constants.World.LogWarning(Constants.Constants.World.Date, $"No religion big enough for independence in {parent.Name}");
            return;
        }
        // The share removed is the chosen religion's share, so the new country is sized by that
        // religion's head count in the parent.
        var newCountryPopulation =
            parent.Population.RemovePercentage(smallestValidReligionPercentage);

        //We need to update that Parent countries religion ratio to exclude the religion that left
        parent.Population.ReligionsRatio.Percentages[religionIndex] = default;
        // Dividing by (1 - s) rescales the remaining shares to fill the whole: removing 0.30 from
        // 0.60, 0.30 and 0.10 leaves 0.60/0.70 ≈ 0.857 and 0.10/0.70 ≈ 0.143, while the zeroed
        // slot stays 0. The < 1 test in the selection loop keeps this divisor above zero.
        for (var i = 0; i < parent.Population.ReligionsRatio.Percentages.Length; i++)
        {
            parent.Population.ReligionsRatio.Percentages[i] = parent.Population.ReligionsRatio.Percentages[i] / (1 - smallestValidReligionPercentage);
        }

        //We then have to reset the religion ratio on the new population.
        //At this point the religion ratio is the same ratio as the OLD country.
        newCountryPopulation.ReligionsRatio.Reset(true);

        //The percentage at the maximum index should be 1 now that the ratio has been reset.
        newCountryPopulation.ReligionsRatio.Percentages[religionIndex] = 1;

        // Empty and too-small splits are handled as in the war-level case, with ManyReligions as
        // the reason in the log.
        if (newCountryPopulation.Amount == 0)
        {
            Constants.Constants.World.LogError(Constants.Constants.World.Date, "0 population in NewNationReason.ManyReligions");
            return;
        }

        if (newCountryPopulation.Amount < MinimumPopulationForIndependence)
        {
            Constants.Constants.World.LogWarning(Constants.Constants.World.Date,
                $"{newCountryPopulation.Amount} population in NewNationReason.ManyReligions too low for new nation. Needs to be {MinimumPopulationForIndependence}");
            parent.Population.Add(newCountryPopulation, false);
            return;
        }
        // Enum.GetName returns the member of Religions.Values whose value equals the index, or
        // null when none does; underscores become spaces for display, and a null name leaves a
        // blank in the message.
        string? religionName = Enum.GetName(typeof(RalraZo.Populations.Attributes.Religions.Values), religionIndex);
        if (religionName != null)
        {
            religionName = religionName.Replace("_", " ");
        }
        var country = new Country(Constants.Constants.World.GetNameList(), Constants.Constants.World.Date,
            newCountryPopulation, parent);

        Constants.Constants.World.Countries.Add(country);
        PopulateEventOptionsAndAction(parent, country, out var eventOptions, out var action);
        // The area and population percentages are computed the same way as in the war-level
        // message.
        var message =
            $"{country.Name} declared independence from their former oppressors {parent.Name}. " +
            $"{country.Name} is a {religionName} Nation. " +
            $"{parent.Name} was one of the most religiously diverse countries in the world. " +
            $"{country.Name} has an area of {Strings.UserFriendlyArea(country.Territory.Area)} " +
            $"({(int)(country.Territory.Area * 100 / (country.Territory.Area + parent.Territory.Area))}% of {parent.Name}) " +
            $"and a population of {Strings.UserFriendlyNumber(country.Population.Amount)} " +
            $"({(int)(country.Population.Amount * 100 / (country.Population.Amount + parent.Population.Amount))}% of {parent.Name})";
        TriggerIndependenceEvent(parent, country, eventOptions, action, message);
    }
    /// <summary>
    /// Culture counterpart of CreateNewNationByReligion, with the same parent choice, minority
    /// selection and ratio rescaling applied to culture shares, except that the parent's ratio is
    /// only rewritten after the empty and too-small checks have passed.
    /// </summary>
    public static void CreateNewNationByCulture(List<RalraZo.Countries.ICountry> excludedCountries)
    {
        // The parent is the eligible country whose largest culture share is smallest.
        var parent = FindParentByCulture(excludedCountries);

        // Same selection as the religion case, applied to culture shares.
        var smallestValidCulturePercentage = decimal.MaxValue;
        // Like religionIndex, this index is only valid once the sentinel below has been replaced.
        var cultureIndex = 0;
        for (var i = 0; i < parent.Population.CulturesRatio.Percentages.Length; i++)
        {
            if (parent.Population.CulturesRatio.Percentages[i] *
                parent.Population.Amount > MinimumPopulationForIndependence &&
                parent.Population.CulturesRatio.Percentages[i] <
                smallestValidCulturePercentage &&
                parent.Population.CulturesRatio.Percentages[i] < 1)
            {
                smallestValidCulturePercentage = parent.Population.CulturesRatio.Percentages[i];
                cultureIndex = i;
            }
        }

        // If no culture share qualified, the method logs a warning and returns before anything is
        // removed.
        if (smallestValidCulturePercentage == decimal.MaxValue)
        {
            Constants.Constants.World.LogWarning(Constants.Constants.World.Date, $"No culture big enough for independence in {parent.Name}");
            return;
        }
        var newCountryPopulation =
            parent.Population.RemovePercentage(smallestValidCulturePercentage);

        if (newCountryPopulation.Amount == 0)
        {
            Constants.Constants.World.LogError(Constants.Constants.World.Date, "0 population in NewNationReason.ManyCultures");
            return;
        }

        // A culture split that is too small goes back to the parent before any ratio has been
        // touched.
        if (newCountryPopulation.Amount < MinimumPopulationForIndependence)
        {
            Constants.Constants.World.LogWarning(Constants.Constants.World.Date,
                $"{newCountryPopulation.Amount} population in NewNationReason.ManyCultures too low for new nation. Needs to be {MinimumPopulationForIndependence}");
            parent.Population.Add(newCountryPopulation, false);
            return;
        }

        //We need to update that Parent countries culture ratio to exclude the culture that left
        parent.Population.CulturesRatio.Percentages[cultureIndex] = default;
        // This is the same rescale as for religion; for example, removing 0.25 turns a 0.50 share
        // into 0.50/0.75 ≈ 0.667.
        for (var i = 0; i < parent.Population.CulturesRatio.Percentages.Length; i++)
        {
            parent.Population.CulturesRatio.Percentages[i] = parent.Population.CulturesRatio.Percentages[i] / (1 - smallestValidCulturePercentage);
        }

        //We then have to reset the culture ratio on the new population.
        //At this point the culture ratio is the same ratio as the OLD country.
        newCountryPopulation.CulturesRatio.Reset(true);

        //The percentage at the maximum index should be 1 now that the ratio has been reset.
        newCountryPopulation.CulturesRatio.Percentages[cultureIndex] = 1;

        var country = new Country(Constants.Constants.World.GetNameList(), Constants.Constants.World.Date,
            newCountryPopulation, parent);
        Constants.Constants.World.Countries.Add(country);
        // This is the same enum lookup, on Cultures.Values; a null name yields a blank in the
        // message.
        string? cultureName = Enum.GetName(typeof(RalraZo.Populations.Attributes.Cultures.Values), cultureIndex);
        if (cultureName != null)
        {
            cultureName = cultureName.Replace("_", " ");
        }
        PopulateEventOptionsAndAction(parent, country, out var eventOptions, out var action);
        var message =
            $"{country.Name} declared independence from their former oppressors {parent.Name}. " +
            $"{country.Name} is a {cultureName} Nation. " +
            $"{parent.Name} was one of the most culturally diverse countries in the world. " +
            $"{country.Name} has an area of {Strings.UserFriendlyArea(country.Territory.Area)}  ( {(int)(country.Territory.Area * 100 / (country.Territory.Area + parent.Territory.Area))}% of {parent.Name}) " +
            $"and a population of {Strings.UserFriendlyNumber(country.Population.Amount)} " +
            $"({(int)(country.Population.Amount * 100 / (country.Population.Amount + parent.Population.Amount))}% of {parent.Name})";
        TriggerIndependenceEvent(parent, country, eventOptions, action, message);
    }

    /// <summary>
    /// Sets exactly one of the two outputs: a human-played parent gets two EventOptions to choose
    /// between, while any other parent gets one Action picked by a coin flip, and the other output
    /// stays null. The lambdas capture parent and newCountry, so they act on these two countries
    /// whenever they are invoked.
    /// </summary>
    private static void PopulateEventOptionsAndAction(RalraZo.Countries.ICountry parent, Country newCountry,
        out List<EventOption>? eventOptions, out Action? action)
    {
        // Out parameters must be assigned on every path; null marks the form that is not used.
        eventOptions = null;
        action = null;
        if (parent.PlayerType == RalraZo.Players.PlayerType.Human)
        {
            eventOptions = new List<EventOption>();

            var peacefulEventOption = new EventOption
            {
                Description = $"Accept {newCountry.Name} as our brothers",
                OptionAction = () =>
                {
                    // Infamy and war level each drop by a fixed global amount but are floored at 0
                    // by Math.Max: an infamy of 3 with a reduction of 5 ends at 0.
                    parent.Infamy = Math.Max(parent.Infamy - Globals.InfamyReductionOnIndependence, 0);
                    parent.WarLevel = Math.Max(parent.WarLevel - Globals.WarlevelReductionOnIndependence, 0);
                    // This is a neutral event tagged "independenceevent" that lists the parent's
                    // Id first and the new country's second.
                    var gameEventArgs = new GameEventArgs(RalraZo.Events.EventType.Neutral, Constants.Constants.World.Date,
                        "Peaceful independence", $"{parent.Name} embraces {newCountry.Name} as brothers",
                        "independenceevent", new List<int> { parent.Id, newCountry.Id });
                    Constants.Constants.World.TriggerEvent(gameEventArgs);
                }
            };
            eventOptions.Add(peacefulEventOption);

            var warEventOption = new EventOption
            {
                Description = $"{newCountry.Name} is a part of {parent.Name}! (War)",
                OptionAction = () =>
                {
                    // newCountry seeds the list, and the same list instance is passed to every
                    // GetAttackerForInfamyWar call and then to GenerateWar, so anything those
                    // calls put in it joins the second side.
                    var attackerCountries = new List<RalraZo.Countries.ICountry> { newCountry };
                    Constants.Constants.World.GetAttackerForInfamyWar(RalraZo.Stats.ScoreType.MilitaryBackwardness, attackerCountries, parent);
                    Constants.Constants.World.GetAttackerForInfamyWar(RalraZo.Stats.ScoreType.EconomicBackwardness, attackerCountries, parent);
                    // The PublicSentiment pass is only made from world year 1911 onward.
                    if (Constants.Constants.World.Date.Year >= 1911)
                    {
                        Constants.Constants.World.GetAttackerForInfamyWar(RalraZo.Stats.ScoreType.PublicSentiment, attackerCountries, parent);
                    }

                    // The parent stands alone in the first list; the war is created as
                    // DefensiveContinuation with the Infamy goal and then announced through
                    // TriggerWarEvent.
                    var currentWar = Constants.Constants.World.GenerateWar(new List<RalraZo.Countries.ICountry> { parent }, attackerCountries, WarType.DefensiveContinuation, RalraZo.Wars.WarGoal.Infamy);
                    Constants.Constants.World.TriggerWarEvent(currentWar);
                }
            };
            eventOptions.Add(warEventOption);
        }
        else
        {
            // Next(0, 2) returns 0 or 1 with equal odds, so exactly one of the two branches below
            // assigns action.
            var rnd = Globals.Rnd.Next(0, 2);
            if (rnd == 0)
            {
                action = () =>
                {
                    // This has the same effect as the human's peaceful option.
                    parent.Infamy = Math.Max(parent.Infamy - Globals.InfamyReductionOnIndependence, 0);
                    parent.WarLevel = Math.Max(parent.WarLevel - Globals.WarlevelReductionOnIndependence, 0);
                    var gameEventArgs = new GameEventArgs(RalraZo.Events.EventType.Neutral, Constants.Constants.World.Date,
                        "Peaceful independence", $"{parent.Name} embraces {newCountry.Name} as brothers",
                        "independenceevent", new List<int> { parent.Id, newCountry.Id});
                    Constants.Constants.World.TriggerEvent(gameEventArgs);
                };
            }

            if (rnd == 1)
            {
                action = () =>
                {
                    // This uses the same war setup as the human's war option.
                    var attackerCountries = new List<RalraZo.Countries.ICountry> { newCountry };
                    Constants.Constants.World.GetAttackerForInfamyWar(RalraZo.Stats.ScoreType.MilitaryBackwardness, attackerCountries, parent);
                    Constants.Constants.World.GetAttackerForInfamyWar(RalraZo.Stats.ScoreType.EconomicBackwardness, attackerCountries, parent);
                    if (Constants.Constants.World.Date.Year >= 1911)
                    {
                        Constants.Constants.World.GetAttackerForInfamyWar(RalraZo.Stats.ScoreType.PublicSentiment, attackerCountries, parent);
                    }

                    var currentWar = Constants.Constants.World.GenerateWar(new List<RalraZo.Countries.ICountry> { parent }, attackerCountries, WarType.DefensiveContinuation, RalraZo.Wars.WarGoal.Infamy);
                    Constants.Constants.World.TriggerWarEvent(currentWar);
                };
            }
        }
    }

    /// <summary>
    /// Orders countries by their largest culture share, ascending, so the most culturally mixed
    /// come first, keeps only those above the minimum population, and returns the first whose Id is
    /// not in excludedCountries.
    /// </summary>
    private static RalraZo.Countries.ICountry FindParentByCulture(List<RalraZo.Countries.ICountry> excludedCountries)
    {
        var orderedByCultureMaximum = Constants.Constants.World.Countries.OrderBy(x => x.Population.CulturesRatio
            .Percentages.Max()).Where(x => x.Population.Amount > MinimumPopulationForIndependence).ToArray();
        // end walks forward past excluded countries, matching them by Id rather than by reference.
        var end = 0;

        //It is possible for the parentCountry to break free again
        while (excludedCountries.Any(x => x.Id == orderedByCultureMaximum[end].Id)) end++;

        return orderedByCultureMaximum[end];
    }

    /// <summary>
    /// Religion counterpart of FindParentByCulture: the lowest maximum religion share comes first,
    /// with the same population filter and Id-based skipping of excluded countries.
    /// </summary>
    private static RalraZo.Countries.ICountry FindParentByReligion(List<RalraZo.Countries.ICountry> excludedCountries)
    {
        var counter = 0;
        var orderedByReligionMaximum = Constants.Constants.World.Countries.OrderBy(x =>
            x.Population.ReligionsRatio.Percentages.Max()).Where(x => x.Population.Amount > MinimumPopulationForIndependence).ToArray();

        //It is possible for the parentCountry to break free again
        while (excludedCountries.Any(x => x.Id == orderedByReligionMaximum[counter].Id)) counter++;

        var parent = orderedByReligionMaximum[counter];
        return parent;
    }

    /// <summary>
    /// Orders countries by war level, descending, among those above the minimum population, and
    /// returns the first one that is not excluded by Id.
    /// </summary>
    private static RalraZo.Countries.ICountry FindParentByWarlevel(List<RalraZo.Countries.ICountry> excludedCountries)
    {
        var counter = 0;
        var orderedByWarlevel = Constants.Constants.World.Countries.OrderByDescending(x =>
            x.WarLevel).Where(x => x.Population.Amount > MinimumPopulationForIndependence).ToArray();

        //It is possible for the parentCountry to break free again
        while (excludedCountries.Any(x => x.Id == orderedByWarlevel[counter].Id)) counter++;

        return orderedByWarlevel[counter];
    }

    /// <summary>
    /// Forwards to GameEvent.TriggerEvent with the world, listing the new country's Id before the
    /// parent's; eventOptions is non-null for human parents and action for the others, as set by
    /// PopulateEventOptionsAndAction.
    /// </summary>
    private static void TriggerIndependenceEvent(RalraZo.Countries.ICountry parent, Country newCountry,
        List<EventOption>? eventOptions, Action? action, string message)
    {
        GameEvent.TriggerEvent(RalraZo.Events.EventType.Neutral, Constants.Constants.World.Date,
            "A new nation rises!", message, "independenceevent", new List<int> { newCountry.Id, parent.Id},
            Constants.Constants.World, eventOptions, action);
    }
}
