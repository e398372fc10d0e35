/*
 * Settles the end of a war by moving territory, population and money from the defeated countries
 * to the victors, with the amounts set by the war goal. EndWar picks one of three private
 * routines. Each routine first walks the defeated list, cutting each country's holdings and adding
 * them to running totals, then splits those totals evenly across the victors. For computer
 * players, money, infamy and war level are written straight to the country; for human players they
 * go into event actions that TriggerEvent raises through GameEvent before recording the event id
 * on the shared world. Territory and population changes are applied directly for both kinds of
 * player.
 */
using Cent = Century.Library.Constants.Constants;
using RalraZo.Countries;
using RalraZo.Populations;
using RalraZo.Events;
using RalraZo.Actions;
using RalraZo.Wars;
using Century.Library.Actions;
using Century.Library.Events;
using RalraZo.Players;
using RalraZo.Tools;
using Century.Library.Constants;

namespace Century.Library.Wars
{
    public static class Surrender
    {
        /// <summary>
        /// A WarGoal value outside the three cases below matches no branch, so every country stays
        /// unchanged and no event is raised.
        /// </summary>
        public static void EndWar(List<ICountry> victors, List<ICountry> defeated, WarGoal goal)
        {
            switch (goal)
            {
                case WarGoal.Default:
                    DefaultSurrender(victors, defeated);
                    break;
                case WarGoal.TotalConquest:
                    TotalConquest(victors, defeated);
                    break;
                case WarGoal.Economic:
                    EconomicSurrender(victors, defeated);
                    break;
            }
        }

        /// <summary>
        /// Takes a share of land and people plus a head-count-based reparation from each loser,
        /// then splits the pooled totals evenly among the victors.
        /// </summary>
        private static void DefaultSurrender(List<ICountry> victors, List<ICountry> defeated)
        {
            var totalArea = 0.0;
            var totalPopulation = new Population(0, 0, true);
            var totalMoney = 0.0;

            foreach (var country in defeated)
            {
                // Each defeated country gives up a tenth of its area; for example, Area 1000 adds
                // 100 to the pool and leaves 900.
                var area = country.Territory.Area * 0.1;
                totalArea += area;
                country.Territory.Area -= area;

                // Reparations scale with head count rather than treasury: 2,000,000 people owe 20.
                // This is computed before the population cut below, so the cut does not lower it.
                var reparationAmount = country.Population.Amount * 0.00001;
                totalMoney += reparationAmount;

                // The Population that RemovePercentage returns is added to the pool, and its
                // Amount is also the number of lost people reported to a human player.
                var lostPopulation = country.Population.RemovePercentage(0.1M);
                totalPopulation.Add(lostPopulation);

                // Infrastructure falls by the fixed loss but is clamped at zero, so a level below
                // the loss ends at 0 rather than going negative.
                country.Territory.InfrastructureLevel = Math.Max(country.Territory.InfrastructureLevel - Cent.InfrastructureLevelLoss, 0);

                // For human players, money, infamy and war level change only through the event
                // actions. Area, population and infrastructure have already changed above for both
                // player types.
                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Humiliation of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} " +
                                 $"is set to loose {area.UserFriendlyArea()} of its national territory, " +
                                 $"including the {lostPopulation.Amount.UserFriendlyNumber()} people living in that area.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(-reparationAmount, country.Id),
                            new InfamyAction(Cent.InfamyChangeLooseWar, country.Id),
                            new WarLevelAction(Cent.WarLevelChangeLooseWar, country.Id),
                        }
                    ));
                }
                else
                {
                    // The computer path applies the same three changes at once, with no event.
                    country.Money -= reparationAmount;
                    country.Infamy += Cent.InfamyChangeLooseWar;
                    country.WarLevel += Cent.WarLevelChangeLooseWar;
                }
            }

            // With an empty victors list, 1M / numVictors throws DivideByZeroException, and by
            // then every defeated country has already been changed.
            int numVictors = victors.Count;
            // With two victors this takes 0.5M of the pool. The single populationPer object it
            // returns is then added to every victor in the loop below.
            var populationPer = totalPopulation.RemovePercentage(1M / numVictors);
            populationPer.EmploymentRatio.Reset();
            // The annexed share's employment ratio is cleared, and all of its weight is put in the
            // first entry before it joins the victors.
            populationPer.EmploymentRatio.Percentages[0] = 1M;

            var areaPer = totalArea / numVictors;
            // Example: reparations of 30 and 10 give totalMoney 40, so three victors get about
            // 13.33 each.
            var moneyPer = totalMoney / numVictors;

            foreach (var country in victors)
            {
                country.Territory.Area += areaPer;
                country.Population.Add(populationPer);
                // Victors also lose infrastructure, clamped at zero just as for the defeated.
                country.Territory.InfrastructureLevel = Math.Max(country.Territory.InfrastructureLevel - Cent.InfrastructureLevelLoss, 0);

                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Fruits of war work in favour of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} " +
                                 $"is set to annex {areaPer.UserFriendlyArea()} of new lands, " +
                                 $"including the {populationPer.Amount.UserFriendlyNumber()} people living in that area.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(moneyPer, country.Id),
                            new InfamyAction(Cent.InfamyChangeWinWar, country.Id),
                            new WarLevelAction(Cent.WarLevelChangeWinWar, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money += moneyPer;
                    country.Infamy += Cent.InfamyChangeWinWar;
                    country.WarLevel += Cent.WarLevelChangeWinWar;
                }
            }
        }

        /// <summary>
        /// Takes only money. Neither side has its territory, population or infrastructure touched,
        /// and reparations use the same 0.00001-per-person rate as DefaultSurrender.
        /// </summary>
        private static void EconomicSurrender(List<ICountry> victors, List<ICountry> defeated)
        {
            var totalMoney = 0.0;

            foreach (var country in defeated)
            {
                var reparationAmount = country.Population.Amount * 0.00001;
                totalMoney += reparationAmount;

                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Humiliation of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} " +
                                 $"is set pay {reparationAmount.UserFriendlyMoney()} in war reparations.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(-reparationAmount, country.Id),
                            new InfamyAction(Cent.InfamyChangeLooseWar, country.Id),
                            new WarLevelAction(Cent.WarLevelChangeLooseWar, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money -= reparationAmount;
                    country.Infamy += Cent.InfamyChangeLooseWar;
                    country.WarLevel += Cent.WarLevelChangeLooseWar;
                }
            }

            int numVictors = victors.Count;
            // With an empty victors list this is a double divided by zero, which gives infinity or
            // NaN instead of throwing.
            var moneyPer = totalMoney / numVictors;

            foreach (var country in victors)
            {
                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Fruits of war work in favour of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} " +
                                 $"will receive {moneyPer.UserFriendlyMoney()} in war reparations.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(moneyPer, country.Id),
                            new InfamyAction(Cent.InfamyChangeWinWar, country.Id),
                            new WarLevelAction(Cent.WarLevelChangeWinWar, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money += moneyPer;
                    country.Infamy += Cent.InfamyChangeWinWar;
                    country.WarLevel += Cent.WarLevelChangeWinWar;
                }
            }
        }

        /// <summary>
        /// Annexes every defeated country outright: all of its area, money and population go into
        /// the pools, and the country is removed from the world.
        /// </summary>
        private static void TotalConquest(List<ICountry> victors, List<ICountry> defeated)
        {
            var totalArea = 0.0;
            var totalPopulation = new Population(0, 0, true);
            var totalMoney = 0.0;

            foreach (var country in defeated)
            {
                // The whole area is taken, so each defeated country's Area ends at 0.
                var area = country.Territory.Area;
                totalArea += area;
                country.Territory.Area -= area;

                // The loser's whole treasury joins the pool. The MoneyAction below reads
                // country.Money again when the args are built, so it carries that same full
                // balance.
                totalMoney += country.Money;

                var remainingPopulation = country.Population.RemovePercentage(1.0M);
                totalPopulation.Add(remainingPopulation);

                // Unlike the other goals, this Annex event is raised for every defeated country
                // whatever its player type. There is no direct Money, Infamy or WarLevel write for
                // computer players here.
                TriggerEvent(new GameEventArgs(
                        type: EventType.Annex,
                        date: Cent.World.Date,
                        title: $"Humiliation of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} will be fully annexed",
                        imageName: "annexed",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(-country.Money, country.Id),
                            new InfamyAction(Cent.InfamyChangeLooseWar, country.Id),
                            new WarLevelAction(Cent.WarLevelChangeLooseWar, country.Id),
                        }
                    ));

                // The country is taken out of its wars before it is removed from World.Countries.
                // The enclosing loop walks the defeated list, not World.Countries.
                Cent.World.RemoveCountryFromWars(country);
                Cent.World.Countries.Remove(country);
            }

            int numVictors = victors.Count;
            // The same even split as in DefaultSurrender: each victor receives one share object
            // carrying 1/numVictors of the pooled population.
            var populationPer = totalPopulation.RemovePercentage(1M / numVictors);
            populationPer.EmploymentRatio.Reset();
            populationPer.EmploymentRatio.Percentages[0] = 1M;

            var areaPer = totalArea / numVictors;
            var moneyPer = totalMoney / numVictors;

            foreach (var country in victors)
            {
                country.Territory.Area += areaPer;
                country.Population.Add(populationPer);
                // Victors lose infrastructure, clamped at zero; the annexed countries are not
                // given an infrastructure cut because they leave the world.
                country.Territory.InfrastructureLevel = Math.Max(country.Territory.InfrastructureLevel - Cent.InfrastructureLevelLoss, 0);

                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Fruits of war work in favour of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} "
                                 + $"is set to annex {areaPer.UserFriendlyArea()} of new lands, "
                                 + $"including the {populationPer.Amount.UserFriendlyNumber()} people living in that area. They will also receive {moneyPer.UserFriendlyMoney()} in war reparations.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(moneyPer, country.Id),
                            new InfamyAction(20, country.Id),
                            new WarLevelAction(Cent.WarLevelChangeWinWar, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money += moneyPer;
                    // Infamy rises by a literal 20 here, matching the human branch's InfamyAction,
                    // instead of Cent.InfamyChangeWinWar as used by the other goals.
                    country.Infamy += 20;
                    country.WarLevel += Cent.WarLevelChangeWinWar;
                }
            }
        }

        /// <summary>
        /// Unpacks the args into GameEvent.TriggerEvent and passes null as the eighth argument;
        /// every event built in this class goes through here.
        /// </summary>
        private static void TriggerEvent(GameEventArgs gameEventArgs)
        {
            GameEvent.TriggerEvent(
                gameEventArgs.Id,
                gameEventArgs.Type,
                gameEventArgs.Date,
                gameEventArgs.Title,
                gameEventArgs.Message,
                gameEventArgs.ImageName,
                gameEventArgs.CountryIDs,
                null,
                gameEventArgs.Options,
                gameEventArgs.EventAction,
                gameEventArgs.EventActions);

            // The args' Id is added to the world's TriggeredEventIds only after the event has been
            // raised.
            Cent.World.TriggeredEventIds.Add(gameEventArgs.Id);
        }
    }
}
