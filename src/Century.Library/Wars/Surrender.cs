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
        /// Only the three listed goals do anything; any other WarGoal value leaves every country
        /// unchanged.
        /// </summary>
        public static void EndWar(List<ICountry> victors, List<ICountry> defeated, WarGoal goal)
        {
            switch (goal)
            {
                case WarGoal.NORMAL:
                    DefaultSurrender(victors, defeated);
                    break;
                case WarGoal.CONQUER:
                    TotalConquest(victors, defeated);
                    break;
                case WarGoal.ECONOMIC:
                    EconomicSurrender(victors, defeated);
                    break;
            }
        }

        /// <summary>
        /// Each defeated country loses a tenth of its area and people and pays reparations. The
        /// pooled spoils are then split evenly among the victors.
        /// </summary>
        private static void DefaultSurrender(List<ICountry> victors, List<ICountry> defeated)
        {
            var totalArea = 0.0;
            var totalPopulation = new Population(0, 0, true);
            var totalMoney = 0.0;

            foreach (var country in defeated)
            {
                // A tenth of the area is taken. For example, 2000 becomes 200 taken and 1800 kept.
                var area = country.Territory.Area * 0.1;
                totalArea += area;
                country.Territory.Area -= area;

                // Reparations scale with population and are computed before the population loss
                // below, so they use the pre-war head count. For example, 5,000,000 people pay 50.
                var playerReparationAmount = country.Population.Amount * 0.00001;
                totalMoney += playerReparationAmount;

                // The removed people are pooled and later handed to the victors.
                var playerLoseAmount = country.Population.RemovePercentage(0.1M);
                totalPopulation.Add(playerLoseAmount);

                // Infrastructure drops by 0.01 per settlement and is clamped so it never goes
                // below 0.
                country.Territory.InfrastructureLevel = Math.Max(country.Territory.InfrastructureLevel - 0.01, 0);

                // For human players, money, infamy and war level change through the event's
                // actions rather than directly. For computer players, they change directly in the
                // else branch. Both paths must stay in step.
                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Humiliation of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} " +
                                 $"is set to loose {area.UserFriendlyArea()} of its national territory, " +
                                 $"including the {playerLoseAmount.Amount.UserFriendlyNumber()} people living in that area.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(-playerReparationAmount, country.Id),
                            new InfamyAction(-10, country.Id),
                            new WarLevelAction(1, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money -= playerReparationAmount;
                    country.Infamy += -10;
                    country.WarLevel += 1;
                }
            }

            int numVictors = victors.Count;
            // One share of the pool is 1/numVictors of it. For example, 3 victors and 900,000
            // pooled people give a 300,000 share. That same share object is then added to every
            // victor.
            var totalVictorPopualtion = totalPopulation.RemovePercentage(1M / numVictors);
            // The transferred people arrive with their employment ratio reset, all counted in the
            // first employment category.
            totalVictorPopualtion.EmploymentRatio.Reset();
            totalVictorPopualtion.EmploymentRatio.Percentages[0] = 1M;

            // Area and money are split evenly. For example, 600 area among 2 victors gives 300
            // each.
            var areaPer = totalArea / numVictors;
            var moneyPer = totalMoney / numVictors;

            foreach (var country in victors)
            {
                country.Territory.Area += areaPer;
                country.Population.Add(totalVictorPopualtion);
                // Victors also lose 0.01 infrastructure, clamped at 0, like the defeated.
                country.Territory.InfrastructureLevel = Math.Max(country.Territory.InfrastructureLevel - 0.01, 0);

                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Fruits of war work in favour of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} " +
                                 $"is set to annex {areaPer.UserFriendlyArea()} of new lands, " +
                                 $"including the {totalVictorPopualtion.Amount.UserFriendlyNumber()} people living in that area.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(moneyPer, country.Id),
                            new InfamyAction(10, country.Id),
                            new WarLevelAction(-1, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money += moneyPer;
                    country.Infamy += 10;
                    country.WarLevel += -1;
                }
            }
        }

        /// <summary>
        /// Only money changes hands here: no territory or population moves, and infrastructure is
        /// untouched.
        /// </summary>
        private static void EconomicSurrender(List<ICountry> victors, List<ICountry> defeated)
        {
            var totalMoney = 0.0;

            foreach (var country in defeated)
            {
                // This is the same population-based reparation as in DefaultSurrender, 0.00001 per
                // person.
                var playerReparationAmount = country.Population.Amount * 0.00001;
                totalMoney += playerReparationAmount;

                if (country.PlayerType == PlayerType.Human)
                {
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Humiliation of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} " +
                                 $"is set pay {playerReparationAmount.UserFriendlyMoney()} in war reparations.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(-playerReparationAmount, country.Id),
                            new InfamyAction(-10, country.Id),
                            new WarLevelAction(1, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money -= playerReparationAmount;
                    country.Infamy += -10;
                    country.WarLevel += 1;
                }
            }

            int numVictors = victors.Count;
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
                            new InfamyAction(10, country.Id),
                            new WarLevelAction(-1, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money += moneyPer;
                    country.Infamy += 10;
                    country.WarLevel += -1;
                }
            }
        }

        /// <summary>
        /// Each defeated country hands over all its area, money and people and is then removed from
        /// the world.
        /// </summary>
        private static void TotalConquest(List<ICountry> victors, List<ICountry> defeated)
        {
            var totalArea = 0.0;
            var totalPopulation = new Population(0, 0, true);
            var totalMoney = 0.0;

            foreach (var country in defeated)
            {
                var area = country.Territory.Area;
                totalArea += area;
                country.Territory.Area -= area;

                // The defeated country's money is added to the pool but is not subtracted
                // directly. The event's MoneyAction below carries the deduction, using the full
                // balance read at this point.
                totalMoney += country.Money;

                // Removing 100% empties the defeated country's population into the pool.
                var remainingPopulation = country.Population.RemovePercentage(1.0M);
                totalPopulation.Add(remainingPopulation);

                // The annex event is raised for every defeated country, human or computer, so no
                // direct-change branch exists here.
                TriggerEvent(new GameEventArgs(
                        type: EventType.Annex,
                        date: Cent.World.Date,
                        title: $"Humiliation of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} will be fully annexed",
                        imageName: "annexed",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(-country.Money, country.Id),
                            new InfamyAction(-10, country.Id),
                            new WarLevelAction(1, country.Id),
                        }
                    ));

                // The country is taken out of its wars before it leaves the world's country list,
                // while it is still a registered country.
                Cent.World.RemoveCountryFromWars(country);
                Cent.World.Countries.Remove(country);
            }

            int numVictors = victors.Count;
            var totalVictorPopualtion = totalPopulation.RemovePercentage(1M / numVictors);
            totalVictorPopualtion.EmploymentRatio.Reset();
            totalVictorPopualtion.EmploymentRatio.Percentages[0] = 1M;

            var areaPer = totalArea / numVictors;
            var moneyPer = totalMoney / numVictors;

            foreach (var country in victors)
            {
                country.Territory.Area += areaPer;
                country.Population.Add(totalVictorPopualtion);
                // Victors lose 0.01 infrastructure, clamped at 0. The conquered country's
                // infrastructure is not carried over.
                country.Territory.InfrastructureLevel = Math.Max(country.Territory.InfrastructureLevel - 0.01, 0);

                if (country.PlayerType == PlayerType.Human)
                {
                    // Conquest costs 20 infamy per victor, double the other war goals.
                    TriggerEvent(new GameEventArgs(
                        type: EventType.Universal,
                        date: Cent.World.Date,
                        title: $"Fruits of war work in favour of {country.Name}",
                        message: $"During the peace negotiations, it has been determined that the nation of {country.Name} "
                                 + $"is set to annex {areaPer.UserFriendlyArea()} of new lands, "
                                 + $"including the {totalVictorPopualtion.Amount.UserFriendlyNumber()} people living in that area. They will also receive {moneyPer.UserFriendlyMoney()} in war reparations.",
                        imageName: "warends",
                        countryIDs: new List<int> { country.Id },
                        eventActions: new List<EventAction> {
                            new MoneyAction(moneyPer, country.Id),
                            new InfamyAction(20, country.Id),
                            new WarLevelAction(-1, country.Id),
                        }
                    ));
                }
                else
                {
                    country.Money += moneyPer;
                    country.Infamy += 20;
                    country.WarLevel += -1;
                }
            }
        }

        /// <summary>
        /// This forwards the event arguments to GameEvent.TriggerEvent and records the event's id
        /// in the world's triggered list, so every event raised here is tracked.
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

            Cent.World.TriggeredEventIds.Add(gameEventArgs.Id);
        }
    }
}
