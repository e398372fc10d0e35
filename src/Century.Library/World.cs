using System.Text.Json.Serialization;
using Century.Library.Actions;
using Century.Library.Events;
using Century.Library.Historical;
using Century.Library.Implementations;
using Century.Library.Independence;
using Century.Library.SaveAndLoad;
using Century.Library.Statistics;
using Century.Library.Wars;
using RalraZo.Actions;
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Events;
using static RalraZo.Globals;
using RalraZo.Players;
using RalraZo.Policies;
using RalraZo.Populations;
using RalraZo.Stats;
using RalraZo.Tools;
using RalraZo.Wars;

namespace Century.Library;
    
    /// <summary>
    /// Represents a world in the Century game,
    /// containing a collection of countries and their attributes.
    /// </summary>
    public class World : EventableClass
    {
        /// <summary>
        /// List of countries and their attributes inside the world.
        /// It is created randomly in the constructor taking into account factors,
        /// like species, habitability, average temperature, precipitations and sunshine duration.
        /// This list is fixed at world creation and countries can only disappear from the list
        /// but no element can be added.
        /// </summary>
        [JsonConverter(typeof(CountryListConverter))]
        public List<ICountry> Countries { get; set; }

        /// <summary>
        /// Indicates if the countries in the world have been generated with historical accuracy.
        /// Usually true to generate famous countries like USA, China, etc.
        /// </summary>
        public bool Historical { get; set; }

        /// <summary>
        /// Shows how many world wars have been declared in this instance of World class.
        /// </summary>
        public byte WorldWarNumber { get; set; }

        /// <summary>
        /// Collection of ranks from each country in a specific field like territory, population, military, wealth, etc.
        /// </summary>
        public Ranking Statistics { get; set; }

        /// <summary>
        /// The first world day created, usually 01-01-1910 for historical accuracy
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// The last world day created, usually 31-12-2020 for historical accuracy
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Name of the world
        /// </summary>
        public string Name { get; set; }
        
        private double _tensionLevel;

        public double TensionLevel
        {
            get => _tensionLevel;
            set
            {
                // Negative values clamp to 0; values from 0 to 100 inclusive are stored as they
                // are.
                if (value < 0)
                {
                    _tensionLevel = 0;
                }
                else if (value > 100)
                {
                    // Above 100 the value is never stored, so the tension stays at its previous
                    // level; the world war's own WorldTensionAction(-100) is what brings it back
                    // down.
                    var war = GenerateWorldWar();
                    TriggerWarEvent(war);
                    
                    LogInfo(Date, "World war triggered");
                }
                else
                {
                    _tensionLevel = value;

                }
            }
        }

        /// <summary>
        /// Concurrent modification and enumeration can happen in Wars because removing from the list and iterating over it at the same time.
        ///  That's why lock and another variable is needed.
        /// </summary>
        private readonly object _lockWars = new object();
        /// <summary>
        /// Backing field for Wars; both accessors take _lockWars, but the list they hand out is the
        /// shared instance and is enumerated and changed outside the lock.
        /// </summary>
        private List<War> _wars;
        public List<War> Wars
        {
            get
            {
                lock(_lockWars)
                {
                    return _wars;
                }            
            }
            set
            {
                lock (_lockWars)
                {
                    _wars = value;
                }
            }
        }

        /// <summary>
        /// Constructor for when reading from save.
        /// </summary>
        public World()
        {
            // Parameterless constructor used by deserialization; Countries, Wars and Statistics
            // are filled in from the save afterwards rather than generated here.
            LogInfo(Date, "World loaded from save");
        }

        /// <summary>
        /// Start a new world simulation. Will start from given date and end at given end date
        /// </summary>
        /// <param name="name">Name of the world</param>
        /// <param name="startDate">Date in wich this new world has set to start</param>
        /// <param name="endDate">Date in wich this new world has set to end</param>
        public World(string name, DateTime startDate, DateTime endDate) : base(startDate)
        {
            // The new lock object replaces the one made by the field initializer before any war is
            // created.
            _lockWars = new object();
            // An inverted date range is only logged, and construction goes on; AdvanceDay then
            // returns false on its first call because Date already reaches EndDate.
            if (startDate >= endDate)
            {
                LogError(startDate, $"World creation start date {startDate:yyyy-MM-dd} must be before end date {endDate:yyyy-MM-dd}");
            }
            LogInfo(startDate, "Start World creation: " + name);

            StartDate = startDate;
            EndDate = endDate;
            Name = name;
            // Countries must exist before the start wars, because GenerateRandomWar picks its two
            // sides from Countries.
            GenerateStartCountries();
            GenerateStartWars();
            // The ranking is built after the wars so that the first table reflects the full
            // starting state.
            Statistics = new Ranking();
            Statistics.UpdateRankingTable(Countries);

            // General historical events for the start date fire once the countries exist, because
            // GetGeneralEvents receives Countries.
            TriggerEvents();
            
            LogInfo(Date, "End World creation " + name);
        }

        protected virtual void TriggerEvents()
        {
            // General historical events are looked up again for each day, including the creation
            // day.
            foreach (var eve in HistoricalEvents.GetGeneralEvents(Date, Countries))
            {
                TriggerEvent(eve);
            }
        }

        /// <summary>
        /// Generates the first wars.
        /// This method is called at new world creation.
        /// </summary>
        protected virtual void GenerateStartWars()
        {
            Wars = new List<War>();
            // Exactly one attempt is made at creation; GenerateRandomWar can return null, so the
            // world may start with no war.
            for (var i = 0; i < Constants.Constants.NumberOfInitialWars; i++)
            {
                GenerateRandomWar();
            }
        }

        /// <summary>
        /// Generates the first countries.
        /// This method is called at new world creation.
        /// </summary>
        protected virtual void GenerateStartCountries()
        {
            // The capacity of 100 matches the fixed number of starting countries.
            Countries = new List<ICountry>(Constants.Constants.NumberOfStartCountries);
            for (var i = 0; i < Constants.Constants.NumberOfStartCountries; i++)
            {
                // GetNameList is read while Countries is still being filled, so each new country
                // sees the names created before it. The founding year falls in [max(Year-1000, 0),
                // Year-2] because the upper bound of Rnd.Next is exclusive, the month in 1..11 and
                // the day in 1..27. For a start in 1910 that gives years 910 to 1908.
                var country = new Country(GetNameList(), new DateTime(Rnd.Next(Math.Max(Date.Year - 1000, 0), Date.Year -1), 
                    Rnd.Next(1, 12),
                    Rnd.Next(1, 28)));
                
                Countries.Add(country);
            }
        }


        /// <summary>
        /// Advance one day the world in its Date variable and triggers infinite combinations of
        /// events between all countries in advance day method will call
        /// </summary>
        /// <returns>True if el world isn't the last day and needs to continue simulating again. Else false</returns>
        public virtual bool AdvanceDay()
        {
            LogInfo(Date, "Start World Advance day");
            // The end date itself is simulated; the call made on EndDate returns false without
            // advancing.
            if (Date >= EndDate)
            {
                LogInfo(Date, "End World advance day by enddate");
                return false;
            }

            Date = Date.AddDays(1);
            // Rankings are rebuilt only on 1 January, after the date has moved forward.
            if (Date is { Month: 1, Day: 1 })
            {
                LogInfo(Date, "Updating statistics");
                Statistics.UpdateRankingTable(Countries);
                LogInfo(Date, "Updated statistics");

            }

            TriggerEvents();


            LogInfo(Date, "Start countries advance day");
            var countriesWithTooHighInfamy = new List<ICountry>();
            var countriesToDelete = new List<ICountry>();
            // Countries is only read in this loop; the removals gathered here wait until
            // DeleteCountries, because changing the list while enumerating it would throw.
            foreach (var country in Countries)
            {
                country.AdvanceDay(Date);

                // A country with less than 2 area or fewer than 50 people is marked for
                // absorption; such a country is never also put on the infamy list because the
                // checks are if/else.
                if (country.Territory.Area < 2 || country.Population.Amount < 50)
                {
                    countriesToDelete.Add(country);
                    LogWarning(Date, $"{country.Name} has {country.Territory.Area} area and {country.Population.Amount} population");
                }
                else if (country.Infamy > Constants.Constants.InfamyLevelWarTrigger)
                {
                    countriesWithTooHighInfamy.Add(country);
                }
            }
            LogInfo(Date, "End countries advance day");

            var warsToRemove = new List<War>();
            double tensionPenalty = 0;

            LogInfo(Date, "Start advance wars");
            // Ending wars are only gathered here and removed afterwards, since Wars is being
            // enumerated.
            foreach (var war in Wars)
            {
                if (war.IsActive)
                {
                    // Rnd.Next(0, 101) yields 0..100, so the battle chance is 10 in 101, about
                    // 9.9% per active war per day.
                    if (Rnd.Next(0, 101) < Constants.Constants.DailyChanceOfBattle)
                    {
                        LogInfo(Date, "Start trigger battle");
                        war.TriggerBattle(BattleType.Naval, Date, Countries);
                        LogInfo(Date, "End trigger battle"); 
                    }    
                    // IsActive is read again because the battle just fought may have ended the
                    // war.
                    if (war.IsActive)
                    {
                        foreach (var item in war.Attackers)
                        {
                            var country = GetCountryById(item.CountryId);
                            // Each day of an active war adds 0.002 to the WarLevel of every
                            // participant, capped at 100; 500 days of war add 1 point.
                            if (country != null)
                                country.WarLevel = Math.Min(country.WarLevel + Constants.Constants.DailyWarLevelIncrease, 100);
                        }

                        foreach (var item in war.Defenders)
                        {
                            var country = GetCountryById(item.CountryId);
                            if (country != null)
                                country.WarLevel = Math.Min(country.WarLevel + Constants.Constants.DailyWarLevelIncrease, 100);
                        }
                        // Each active war adds 0.0001 tension per day, while 0.001 is removed
                        // below, so tension grows only when more than 10 wars are active.
                        tensionPenalty += DailyWarTensionIncrease;
                    }
                    else
                    {
                        warsToRemove.Add(war);
                    }                
                }
                else
                {
                    warsToRemove.Add(war);
                }
            }

            foreach (var war in warsToRemove)
            {
                LogInfo(Date, "Start delete war");
                var resumeEnd = "";
                // The first listed attacker or defender is named as the winning side; a positive
                // WarScore favours the attackers, a negative one the defenders.
                if (war.WarScore > 0 && war.Attackers.Count > 0)
                {
                    resumeEnd = $"{GetCountryById(war.Attackers[0].CountryId).Name} and allies succeed in achieving their goals.";
                }
                else if (war.WarScore < 0 && war.Defenders.Count > 0)
                {
                    resumeEnd = $"{GetCountryById(war.Defenders[0].CountryId).Name} and allies manage to defeat the attackers.";
                }
                else if (war.WarScore == 0)
                {
                    resumeEnd = "The war ends in a stalemate";
                }
                else
                {
                    LogWarning(Date, "Removing invalid war");
                    resumeEnd = "The outcome of the war is unknown.";
                }

                // Countries are collected before the war leaves Wars, so every participant still
                // listed in Countries is told about the peace.
                var countriesInWar = ExtractCountriesFromContributions(war.Attackers.Concat(war.Defenders).ToList());
                resumeEnd += " The war had a cost of " +
                             Strings.UserFriendlyNumber(war.DeadDefenderCivilians + war.DeadAttackerCivilians + war.DefenseUnitsLosses +
                                                        war.AttackUnitsLosses) +
                             " human lives.";
                
                GameEvent.TriggerEvent(EventType.Peace, Date, "Peace treaty signed",
                    $"{war.Name} has come to an end. {resumeEnd}",
                    "warends", countriesInWar.Select(o => o.Id),
                    this);
                Wars.Remove(war);
                LogInfo(Date, "End delete war");
            }
            LogInfo(Date, "End advance wars");

            // Setting the property goes through the 0..100 clamp, and a result above 100 starts a
            // world war from here.
            TensionLevel = TensionLevel + tensionPenalty - DailyTensionDecrease;
            // Random wars are rolled after the day's peace treaties have been removed.
            TriggerWars();

            LogInfo(Date, "Start Create nations");
            // The chance of a new nation is 1 in (1000 + 10 x countries); with 100 countries that
            // is 1 in 2000 per day.
            if (Rnd.Next(0, 1000 + Countries.Count * 10) < 1)
            {
                // Countries about to be absorbed are passed so that a new nation is not carved out
                // of them.
                CreateNewNation(countriesToDelete);
            }
            LogInfo(Date, "End Create nations");
            
            LogInfo(Date, "Start Absorb nations");
            // Absorption runs after the new-nation step so that any new nation is already in
            // Countries to be chosen as an inheritor.
            DeleteCountries(countriesToDelete);
            LogInfo(Date, "End Absorb nations");
            
            LogInfo(Date, "Start Infamy wars");
            TriggerHighInfamyWars(countriesWithTooHighInfamy);
            LogInfo(Date, "End Infamy wars");
            
            LogInfo(Date, "End World advance day");
            return true;
        }

        /// <summary>
        /// Each country with infamy above 90 is attacked by up to three top-ranked countries and
        /// loses 50 infamy, so it will not be listed again on the next day.
        /// </summary>
        private void TriggerHighInfamyWars(List<ICountry> countriesWithTooHighInfamy)
        {
            foreach (var highInfamyCountry in countriesWithTooHighInfamy)
            {
                var attackers = new List<ICountry>();
                GetAttackerForInfamyWar(ScoreType.MilitarySpending, attackers, highInfamyCountry);
                GetAttackerForInfamyWar(ScoreType.NationalTerritory, attackers, highInfamyCountry);
                // Ranking by MilitaryMen is only used from 1911 on.
                if(Date.Year >= 1911)
                    GetAttackerForInfamyWar(ScoreType.MilitaryMen, attackers, highInfamyCountry);

                // Infamy is lowered before the war starts, as the condition that triggered it must
                // not fire again straight away.
                highInfamyCountry.Infamy -= Constants.Constants.InfamyLevelDecreaseAfterInfamyWarTrigger;
                var war = new War(attackers, new List<ICountry>(){highInfamyCountry}, WarType.Normal, Date);
                Wars.Add(war);
                // TriggerWarEvent shows nothing if no attacker was found, since it requires at
                // least one attacker; the war is still added to Wars.
                TriggerWarEvent(war);
            }
        }

        /// <summary>
        /// Adds to attackers the highest-ranked country for scoreType that is not the target, not
        /// already an attacker, has infamy below 50, war level below 10 and no foreign policy.
        /// </summary>
        public void GetAttackerForInfamyWar(ScoreType scoreType, List<ICountry> attackers, ICountry highInfamyCountry)
        {
            List<string> ranking = Ranking.CalculateRanking(Countries, scoreType);
            ICountry attacker = null;

            int i = 0;
            // i is kept after this loop, so the second search below carries on from where the
            // first one stopped.
            while (attacker == null && i < ranking.Count())
            {
                // Countries are matched by name because CalculateRanking returns names.
                var candidate = Countries.Where(x => x.Name == ranking[i]).FirstOrDefault();

                if (candidate != null && candidate.Id != highInfamyCountry.Id
                                        && !attackers.Contains(candidate)
                                        && candidate.Infamy < 50
                                        && candidate.WarLevel < 10
                                        && candidate.Policies.ForeignPolicy == ForeignPolicy.None)
                {
                    attacker = candidate;
                    attackers.Add(candidate);
                }
                i += 1;
            }

            // If the target itself leads this ranking, one more attacker is added under looser
            // limits: infamy below 60 and war level below 20.
            if (highInfamyCountry.Name == ranking[0])
            {
                attacker = null;
                while (attacker == null && i < ranking.Count())
                {
                    var candidate = Countries.Where(x => x.Name == ranking[i]).FirstOrDefault();

                    if (candidate != null && candidate.Id != highInfamyCountry.Id
                                            && !attackers.Contains(candidate)
                                            && candidate.Infamy < 60
                                            && candidate.WarLevel < 20
                                            && candidate.Policies.ForeignPolicy == ForeignPolicy.None)
                    {
                        attacker = candidate;
                        attackers.Add(candidate);
                    }
                    i += 1;
                }
            }
        }

        protected virtual void TriggerWars()
        {
            LogInfo(Date, "Start Trigger wars");
            // While a world war is in progress, no random wars start.
            if (Wars.All(w => w.Type != WarType.World))
            {
                GenerateRandomWar(ChanceOfWarRandomWorld);
            }
            LogInfo(Date, "End Trigger wars");
        }

        protected void GenerateRandomWar(int chanceOutOf1000)
        {
            // Rnd.Next(0, 1001) yields 0..1000, so the chance is (chanceOutOf1000 + 1) in 1001; 10
            // gives about 1.1% per day.
            if (Rnd.Next(0, 1001) <= chanceOutOf1000)
            {
                var war = GenerateRandomWar();
                if (war != null)
                {
                    TriggerWarEvent(war);
                }
            }
        }

        public void TriggerWarEvent(War war)
        {
            // Events are raised only for an active war with at least one country on each side,
            // since both first entries are looked up by index.
            if (war is {IsActive: true, Attackers: { Count: > 0 }, Defenders: { Count: > 0 }})
            {
                var attackersIds = war.Attackers.Select(o => o.CountryId).ToList();
                var defendersId = war.Defenders.Select(o => o.CountryId).ToList();
                var allCountriesIds = attackersIds.Concat(defendersId);
                
                var attacker = GetCountryById(war.Attackers[0].CountryId);
                var defender = GetCountryById(war.Defenders[0].CountryId);
                GameEventArgs e;

                switch (war.Type)
                {
                    // Future wars raise no event.
                    case WarType.Future:
                        break;
                    case WarType.Normal:
                        e = new GameEventArgs(EventType.Main, Date, 
                            Localization.GetText("defaultwar_title"),
                            Localization.GetText("defaultwar_message")
                                .Replace("{war.Name}", war.Name)
                                .Replace("{war.Attackers[0].Name}", attacker.Name)
                                .Replace("{war.Defenders[0].Name}", defender.Name),
                            "warstarts",
                            allCountriesIds,
                            actions: new List<EventAction> {new WorldTensionAction(TensionIncreaseByDefaultWar)});
                        // A second attacker is taken as the sign of an infamy war, and the message
                        // is changed to the infamy text that names both attackers.
                        if (war.Attackers.Count > 1)
                        {
                            var attacker2 = GetCountryById(war.Attackers[1].CountryId);
                            e.Message = Localization.GetText("defaultwar_message_infamy")
                                .Replace("{highInfamyCountry.Name}", defender.Name)
                                .Replace("{attacker1.Name}", attacker.Name)
                                .Replace("{attacker2.Name}", attacker2.Name);
                        }

                        TriggerEvent(e);
                        break;
                    case WarType.World:
                        e = new GameEventArgs(EventType.Main, Date, 
                            Localization.GetText("world_war_title"),
                            Localization.GetText("world_war_message").Replace("{war.Name}", war.Name), 
                            "warstarts",
                            allCountriesIds,
                            actions: new List<EventAction> {new WorldTensionAction(TensionIncreaseByWorldWar)});
                        // The human player is offered a choice only when the player has no foreign
                        // policy and is on neither side; the first country with PlayerType.Human
                        // is taken as the player.
                        if (Countries.Any(x => x.PlayerType == PlayerType.Human && x.Policies.ForeignPolicy == ForeignPolicy.None) &&
                             !war.Attackers.Any(attackers => attackers.CountryId == Countries.Where(x => x.PlayerType == PlayerType.Human).FirstOrDefault()?.Id) && 
                             !war.Defenders.Any(defenders => defenders.CountryId == Countries.Where(x => x.PlayerType == PlayerType.Human).FirstOrDefault()?.Id))
                        {
                            e.CountryIDs.Add(Countries.Where(x => x.PlayerType == PlayerType.Human).FirstOrDefault().Id);
                            e.Options = new List<EventOption>
                            {
                                new EventOption
                                {
                                    Description = "Join attackers",
                                    OptionAction = () =>
                                    {
                                        // The options run later, when the player picks one, so the
                                        // world, the player and the war are looked up again by id
                                        // at that time instead of using the captured objects.
                                        var country = Constants.Constants.World.Countries.Where(x => x.PlayerType == PlayerType.Human).FirstOrDefault();
                                        var currentWar = Constants.Constants.World.GetWarById(war.Id);
                                        currentWar.JoinWar(country, true);
                                    },
                                },
                                new EventOption
                                {
                                    Description =  "Join defenders",
                                    OptionAction = () =>
                                    {
                                        var country = Constants.Constants.World.Countries.Where(x => x.PlayerType == PlayerType.Human).FirstOrDefault();
                                        var currentWar = Constants.Constants.World.GetWarById(war.Id);
                                        currentWar.JoinWar(country, false);
                                    },
                                },
                            };
                        }
                        TriggerEvent(e);
                        break;
                    case WarType.Conquest:
                        e = new GameEventArgs(EventType.Main, Date, 
                                    Localization.GetText("defaultwar_title"),
                                    Localization.GetText("defaultwar_message")
                                        .Replace("{war.Name}", war.Name)
                                        .Replace("{war.Attackers[0].Name}", attacker.Name)
                                        .Replace("{war.Defenders[0].Name}", defender.Name),
                                "warstarts",
                                allCountriesIds,
                                actions: new List<EventAction> {new WorldTensionAction(.5)});
                                TriggerEvent(e);
                        break;
                    default:
                        break;
                }
            }
        }

        private void CreateNewNation(List<ICountry> excludedCountries)
        {
            var values = Enum.GetValues(typeof(NewNationReason));
            // Every value of NewNationReason is equally likely; a value without a case here is
            // only logged.
            NewNationReason newNation = (NewNationReason)values.GetValue(Rnd.Next(values.Length));
            switch (newNation)
            {
                case NewNationReason.Culture:
                    IndependenceDeclarations.CreateNewNationByCulture(excludedCountries);
                    break;
                case NewNationReason.Religion:
                    IndependenceDeclarations.CreateNewNationByReligion(excludedCountries);
                    break;
                case NewNationReason.WarLevel:
                    IndependenceDeclarations.CreateNewNationByHighWarlevel(excludedCountries);
                    break;
                default:
                    LogWarning(Date, $"{newNation} not implemented in CreateNewNation");
                    break;
            }
        }

        /// <summary>
        /// Each marked country is handed over to another country: first to a random participant of
        /// one of its wars, otherwise to a random country. Wars left with no side are ended as
        /// inconclusive.
        /// </summary>
        private void DeleteCountries(List<ICountry> countriesToDelete)
        {
            foreach (var countryToDelete in countriesToDelete)
            {
                bool absorbed = false;

                var warsToShow = new Dictionary<War, ICountry>();
                foreach (var war in Wars)
                {
                    foreach (var attacker in war.Attackers)
                    {
                        var won = GetCountryById(attacker.CountryId);
                        if (won.Id == countryToDelete.Id)
                        {
                            // Dictionary.Add throws if the same war is added twice, so a country
                            // must be listed only once per war.
                            warsToShow.Add(war, won); // The country was an attacker
                        }
                    }
                    foreach (var defender in war.Defenders)
                    {
                        var won = GetCountryById(defender.CountryId);
                        if (won.Id == countryToDelete.Id)
                        {
                            warsToShow.Add(war, won); // The country was a defender
                        }
                    }
                }

                var warsToRemove = new List<War>();
                foreach (var warAndWon in warsToShow)
                {
                    GameEvent.TriggerEvent(EventType.Surrender, Date,
                        $"{warAndWon.Value.Name} surrenders",
                        $"The nation of {warAndWon.Value.Name} officially left {warAndWon.Key.Name} as it no longer exists.",
                        "surrender", 
                        warAndWon.Key.Attackers.Select(o => o.CountryId).ToList()
                            .Concat(warAndWon.Key.Defenders.Select(o => o.CountryId).ToList()),
                        this);
                    // Leaving can end the war, so IsActive is read again right after.
                    warAndWon.Key.LeaveWar(warAndWon.Value);

                    if (warAndWon.Key.IsActive == false)
                    {
                        warsToRemove.Add(warAndWon.Key);
                    }
                    // A country is absorbed only once, during the first of its wars to be handled.
                    if (absorbed == false)
                    {
                        var combatants = warAndWon.Key.Attackers.Concat(warAndWon.Key.Defenders).ToList();
                        var selectedCombatant = combatants[Rnd.Next(combatants.Count)];
                        var inheritedCountry = GetCountryById(selectedCombatant.CountryId);
                        // A random country is drawn until it is not one that is itself being
                        // deleted, so territory is never passed to a country that is about to be
                        // removed.
                        while (countriesToDelete.Any(x => x.Id == inheritedCountry.Id))
                        {
                            inheritedCountry = Countries[Rnd.Next(Countries.Count)];
                        }
                        
                        // The inheritor takes the population and the area, and gains 10 infamy for
                        // the annexation.
                        inheritedCountry.Population.Add(countryToDelete.Population, false);
                        inheritedCountry.Territory.Area += countryToDelete.Territory.Area;
                        inheritedCountry.Infamy += Constants.Constants.InfamyChangeAbsorbedCountry;
                        GameEvent.TriggerEvent(EventType.Normal, Date, Localization.GetText("annexed_title"),
                            $"{countryToDelete.Name} became so small and insignificant that  {inheritedCountry.Name} has absorbed it during {warAndWon.Key.Name}",
                            "annexed", 
                            new List<int> {countryToDelete.Id, inheritedCountry.Id}, this);
                        // Removed from Countries here because this step is not inside a loop over
                        // Countries.
                        Countries.Remove(countryToDelete);
                        absorbed = true;
                    }
                }
                
                foreach (var warToRemove in warsToRemove)
                {
                    GameEvent.TriggerEvent(EventType.Peace, Date,
                        Localization.GetText("inconclusive_title").Replace("{warToRemove.Name}", warToRemove.Name),
                        Localization.GetText("inconclusive_message").Replace("{warToRemove.Name}", warToRemove.Name),
                        "warends", 
                        warToRemove.Attackers.Select(o => o.CountryId).ToList()
                            .Concat(warToRemove.Defenders.Select(o => o.CountryId).ToList()),
                        this);
                    
                    Wars.Remove(warToRemove);
                }
                
                if (absorbed == false)
                {
                    // The country didn't take part in any war to inherit it.
                    var inherited = Countries[Rnd.Next(Countries.Count)];
                    // Here the check is by name, where the war branch checks by Id.
                    while (countriesToDelete.Any(x => x.Name == inherited.Name))
                    {
                        inherited = Countries[Rnd.Next(Countries.Count)];
                    }
                    inherited.Population.Add(countryToDelete.Population, false);
                    inherited.Territory.Area += countryToDelete.Territory.Area;
                    inherited.Infamy += Constants.Constants.InfamyChangeAbsorbedCountry;
                    GameEvent.TriggerEvent(EventType.Normal, Date, Localization.GetText("annexed_title"),
                        Localization.GetText("annexed_message").Replace("{countryToDelete.Name}", countryToDelete.Name).Replace("{inherited.Name}", inherited.Name),
                        "annexed", 
                        new List<int> {countryToDelete.Id, inherited.Id}, this);
                    Countries.Remove(countryToDelete);
                }
            }
        }

        /// <summary>
        /// Returns a new BigPopulation with the amount and the big measurment unit
        /// </summary>
        /// <returns>The world population and the unit its amount is measured in</returns>
        public BigPopulation GetWorldPopulation()
        {
            // The exact sum is tried first; checked makes the ulong addition throw on overflow
            // instead of wrapping round.
            try
            {
                return new BigPopulation
                {
                    Amount = Countries.Aggregate<ICountry, ulong>(0,
                        (a, c) => checked(a + c.Population.Amount)),
                    PopUnit = BigPopUnit.One
                };
            }
            catch (OverflowException)
            {
                // On overflow, each country is truncated to whole millions before adding, so a
                // country of 999,999 counts as 0.
                return new BigPopulation
                {
                    Amount = Countries.Aggregate<ICountry, ulong>(0,
                        (a, c) => checked(a + c.Population.Amount / 1000000)),
                    PopUnit = BigPopUnit.Mill
                };
            }
        }

        /// <summary>
        /// Get the total area of the world sumanting the Countries territories
        /// </summary>
        /// <returns>World territory total area</returns>
        public double GetWorldArea()
        {
            return Countries.Sum(country => country.Territory.Area);
        }

        /// <summary>
        /// Get the total money of the world sumanting the Countries wealth
        /// </summary>
        /// <returns>World wealth total area</returns>
        public double GetWorldMoney()
        {
            return Countries.Sum(country => country.Money);
        }

        public double GetWorldMoneyDailyChange()
        {
            try
            {
                // Any exception from a country is logged, and -1000 is returned in place of the
                // real total.
                return Countries.Sum(country => country.GetExpectedMoneyChange());
            }
            catch (Exception e)
            {
                LogError(Date, $"Error in GetWorldMoneyDailyChange: {e.Message}. Returning -1000");
                return -1000;
            }
        }

        /// <summary>
        /// Gets the average level of world health care among all countries
        /// </summary>
        /// <returns>The average level of world health care among all countries</returns>
        public double GetWorldHealthCareLevel()
        {
            // Weighted by population share: a country with 30% of the world population and a level
            // of 50 adds 15.
            double level = 0;
            var wPop = GetWorldPopulation();
            foreach (var country in Countries)
            {
                // In millions mode the country's amount is scaled to millions, so the same unit is
                // used on both sides of the share.
                if (wPop.PopUnit == BigPopUnit.One)
                {
                    level += country.HealthcareLevel *
                             ((double) country.Population.Amount / (double) wPop.Amount);
                }
                else if (wPop.PopUnit == BigPopUnit.Mill)
                {
                    level += country.HealthcareLevel *
                             ((double) country.Population.Amount / 1000000 / wPop.Amount);
                }
            }

            return level;
        }

        /// <summary>
        /// Calculates the average percentages of each social class among all countries,
        /// taking into account their respective population proportions.
        /// </summary>
        /// <returns>An array containing the aggregated percentages for different social classes.</returns>
        public double[] GetWorldSocialClassLevel()
        {
            // The array length comes from the enum, but only slots 0 to 2 are filled.
            double[] percentage = new double[Enum.GetValues(typeof(RalraZo.Populations.Attributes.SocialClass.Values)).Length];
            var wPop = GetWorldPopulation();
            foreach (var country in Countries)
            {
                if (wPop.PopUnit == BigPopUnit.One)
                {
                    percentage[0] += (double)country.Population.SocialClassRatio.Percentages[0] * 100 *
                                     ((double)country.Population.Amount / wPop.Amount);
                    percentage[1] += (double)country.Population.SocialClassRatio.Percentages[1] * 100 *
                                     ((double)country.Population.Amount / wPop.Amount);
                    percentage[2] += (double)country.Population.SocialClassRatio.Percentages[2] * 100 *
                                     ((double)country.Population.Amount / wPop.Amount);
                }
                else if (wPop.PopUnit == BigPopUnit.Mill)
                {

                    percentage[0] += (double)country.Population.SocialClassRatio.Percentages[0] * 100 *
                                     ((double)country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[1] += (double)country.Population.SocialClassRatio.Percentages[1] * 100 *
                                     ((double)country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[2] += (double)country.Population.SocialClassRatio.Percentages[2] * 100 *
                                     ((double)country.Population.Amount / 1000000 / wPop.Amount);
                }
            }

            return percentage;
        }

        /// <summary>
        /// Calculates the average percentages of each education level among all countries,
        /// taking into account their respective population proportions.
        /// </summary>
        /// <returns>An array containing the aggregated percentages for different education levels.</returns>
        public decimal[] GetWorldEducationLevel()
        {
            // Decimal is used so that precise ratios are kept; slots 0 to 5 are filled.
            decimal[] percentage = new decimal[Enum.GetValues(typeof(RalraZo.Populations.Attributes.Education.Values)).Length];
            var wPop = GetWorldPopulation();
            foreach (var country in Countries)
            {
                if (wPop.PopUnit == BigPopUnit.One)
                {
                    percentage[0] += country.Population.EducationRatio.Percentages[0] * 100 *
                                     ((decimal) country.Population.Amount / wPop.Amount);
                    percentage[1] += country.Population.EducationRatio.Percentages[1] * 100 *
                                     ((decimal) country.Population.Amount / wPop.Amount);
                    percentage[2] += country.Population.EducationRatio.Percentages[2] * 100 *
                                     ((decimal) country.Population.Amount / wPop.Amount);
                    percentage[3] += country.Population.EducationRatio.Percentages[3] * 100 *
                                     ((decimal) country.Population.Amount / wPop.Amount);
                    percentage[4] += country.Population.EducationRatio.Percentages[4] * 100 *
                                     ((decimal) country.Population.Amount / wPop.Amount);
                    percentage[5] += country.Population.EducationRatio.Percentages[5] * 100 *
                                     ((decimal) country.Population.Amount / wPop.Amount);

                }
                else if (wPop.PopUnit == BigPopUnit.Mill)
                {
                    percentage[0] += country.Population.EducationRatio.Percentages[0] * 100 *
                                     ((decimal) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[1] += country.Population.EducationRatio.Percentages[1] * 100 *
                                     ((decimal) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[2] += country.Population.EducationRatio.Percentages[2] * 100 *
                                     ((decimal) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[3] += country.Population.EducationRatio.Percentages[3] * 100 *
                                     ((decimal) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[4] += country.Population.EducationRatio.Percentages[4] * 100 *
                                     ((decimal) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[5] += country.Population.EducationRatio.Percentages[5] * 100 *
                                     ((decimal) country.Population.Amount / 1000000 / wPop.Amount);
                }
            }

            return percentage;
        }

        /// <summary>
        /// Calculates the average percentages of each employment level among all countries,
        /// taking into account their respective population proportions.
        /// </summary>
        /// <returns>An array containing the aggregated percentages for different employment levels.</returns>
        public double[] GetWorldEmployment()
        {
            double[] percentage = new double[Enum.GetValues(typeof(RalraZo.Populations.Attributes.Employment.Values)).Length];
            var wPop = GetWorldPopulation();
            foreach (var country in Countries)
            {
                if (wPop.PopUnit == BigPopUnit.One)
                {
                    percentage[0] += (double) country.Population.EmploymentRatio.Percentages[0] * 100 *
                                     ((double) country.Population.Amount / wPop.Amount);
                    percentage[1] += (double) country.Population.EmploymentRatio.Percentages[1] * 100 *
                                     ((double) country.Population.Amount / wPop.Amount);
                    percentage[2] += (double) country.Population.EmploymentRatio.Percentages[2] * 100 *
                                     ((double) country.Population.Amount / wPop.Amount);
                    percentage[3] += (double) country.Population.EmploymentRatio.Percentages[3] * 100 *
                                     ((double) country.Population.Amount / wPop.Amount);
                    percentage[4] += (double) country.Population.EmploymentRatio.Percentages[4] * 100 *
                                     ((double) country.Population.Amount / wPop.Amount);
                }
                else if (wPop.PopUnit == BigPopUnit.Mill)
                {

                    percentage[0] += (double) country.Population.EmploymentRatio.Percentages[0] * 100 *
                                     ((double) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[1] += (double) country.Population.EmploymentRatio.Percentages[1] * 100 *
                                     ((double) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[2] += (double) country.Population.EmploymentRatio.Percentages[2] * 100 *
                                     ((double) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[3] += (double) country.Population.EmploymentRatio.Percentages[3] * 100 *
                                     ((double) country.Population.Amount / 1000000 / wPop.Amount);
                    percentage[4] += (double) country.Population.EmploymentRatio.Percentages[4] * 100 *
                                     ((double) country.Population.Amount / 1000000 / wPop.Amount);
                }
            }

            return percentage;
        }

        /// <summary>
        /// Calculates the total drafted men and then the equipment the world possesses
        /// based on the type of equipment provided.
        /// </summary>
        /// <returns>An array containing the total worl armed forces equipment based on the provided equipment types.</returns>
        public ulong[] GetWorldEquipment()
        {
            // Slots 0 to 6 follow the order infantry, tanks, fighters, bombers, small, medium and
            // large ships.
            ulong[] eqAmount = new ulong[Enum.GetValues(typeof(EquipmentType)).Length];
            foreach (var country in Countries)
            {
                eqAmount[0] += country.ArmedForces.InfantryEquipment.GetTotal();
                eqAmount[1] += country.ArmedForces.Tanks.GetTotal();
                eqAmount[2] += country.ArmedForces.Fighters.GetTotal();
                eqAmount[3] += country.ArmedForces.Bombers.GetTotal();
                eqAmount[4] += country.ArmedForces.SmallShips.GetTotal();
                eqAmount[5] += country.ArmedForces.MediumShips.GetTotal();
                eqAmount[6] += country.ArmedForces.LargeShips.GetTotal();
            }

            return eqAmount;
        }

        /// <summary>
        /// Calculates the world total count of factories producing various types of equipment,
        /// aggregating the counts from each country.
        /// </summary>
        /// <returns>An array containing the world total counts of factories producing different types of equipment.</returns>
        public ulong[] GetWorldMilitaryProduction()
        {
            ulong[] eqAmount = new ulong[Enum.GetValues(typeof(EquipmentType)).Length];
            foreach (var country in Countries)
            {
                eqAmount[0] += country.Factories.Amount[0];
                eqAmount[1] += country.Factories.Amount[1];
                eqAmount[2] += country.Factories.Amount[2];
                eqAmount[3] += country.Factories.Amount[3];
                eqAmount[4] += country.Factories.Amount[4];
                eqAmount[5] += country.Factories.Amount[5];
                eqAmount[6] += country.Factories.Amount[6];
            }

            return eqAmount;
        }

        /// <summary>
        /// Gets the average infrastructure level of the world according to each country area
        /// </summary>
        /// <returns>The average infrastructure level of the world according to each country area</returns>
        public double GetWorldInfrastructureLevel()
        {
            double perWorldTerritory = 0;
            double worldArea = GetWorldArea();
            foreach (var country in Countries)
            {
                // Weighted by area share: a country with a quarter of the world area at level 40
                // adds 10.
                perWorldTerritory += country.Territory.InfrastructureLevel * (country.Territory.Area / worldArea);

            }

            return perWorldTerritory;
        }

        /// <summary>
        /// Retrieves the names of all countries present in the world.
        /// </summary>
        /// <returns>A list containing the names of all countries in the world.</returns>
        public List<string> GetNameList()
        {
            List<string> namesList = new List<string>();
            foreach (var country in Countries)
            {
                namesList.Add(country.Name);
            }

            return namesList;
        }

        /// <summary>
        /// Randomly selects two countries and initiates a war between them if deemed appropriate.
        /// </summary>
        /// <returns>The new war if one is successfully initiated between the selected countries; otherwise, null.</returns>
        public War GenerateRandomWar()
        {
            // Both sides are picked at random and may be the same country, which CanGoToWar
            // refuses.
            ICountry first = Countries[Rnd.Next(Countries.Count)];
            ICountry second = Countries[Rnd.Next(Countries.Count)];
            if (CanGoToWar(false, first, second) && first.PlayerType == PlayerType.Ai && first.Policies.ForeignPolicy == ForeignPolicy.None)
            {
                var war = new War(first, second, WarType.Normal, Date);
                Wars.Add(war);
                return war;
            }
            else
            {
                int counter;
                // Only the attacker is drawn again, up to Countries.Count times; the defender
                // stays fixed. The loop can stop on a new draw that was never checked, which is
                // why the test is run once more below.
                for (counter = 0; (!CanGoToWar(false, first, second) || first.PlayerType != PlayerType.Ai || first.Policies.ForeignPolicy != ForeignPolicy.None) && counter < Countries.Count; first = Countries[Rnd.Next(Countries.Count)], counter++)
                {

                }

                if (!CanGoToWar(false, first, second) || first.PlayerType != PlayerType.Ai || first.Policies.ForeignPolicy != ForeignPolicy.None)
                {
                    // No suitable attacker was found, so null is returned; callers must check for
                    // null.
                    LogError(Date, $"No country to declare war to found. Ran {counter + 1} iterations. Got {first.Name}  ({first.PlayerType}) and {second.Name}");
                    return null;
                }
                else
                {
                    var war = new War(first, second, WarType.Normal, Date);
                    Wars.Add(war);
                    return war;
                }
            }
        }

        /// <summary>
        /// Generate a War with specified attackers and defenders
        /// the special case of creating a determined war
        /// </summary>
        /// <param name="attackers">Countries that start the war</param>
        /// <param name="defenders">Countries that are attacked</param>
        /// <param name="warType">Type of the new war</param>
        /// <param name="warGoal">Goal of the new war</param>
        /// <returns>Returns a War with specified attackers and defenders</returns>
        public War GenerateWar(List<ICountry> attackers, List<ICountry> defenders, WarType warType = WarType.Normal, WarGoal warGoal= WarGoal.None)
        {
            var war = new War(attackers, defenders, warType, Date, warGoal);
            Wars.Add(war);
            TriggerWarEvent(war);
            return war;
        }

        /// <summary>
        /// World war means, that a lot of countries takes part in the war
        /// 
        /// The logic behind a world war:
        /// 1. Allies: highest infamy countries (These countries are the most hated, almost all other want to war with them)
        /// 2. Axis: top highest army power countries excluding the alies
        /// </summary>
        public virtual War GenerateWorldWar()
        {
            // The number goes up before the sides are picked, so each world war is bigger than the
            // last: up to 5 x N attackers and 10 x N defenders for war N.
            WorldWarNumber++;
            // Top highest infamy 
            List<ICountry> byInfamy = Countries.OrderByDescending(o => o.Infamy).ToList();            
            List<ICountry> attackers = new List<ICountry>();
            // Attackers are limited to a third of all countries as well as to 5 x N.
            for (int i = 0; i < byInfamy.Count / 3 && i < 5 * WorldWarNumber; i++)
            {
                attackers.Add(byInfamy[i]);
            }

            // Top highest army power
            var byEquippedMen = byInfamy.OrderByDescending(o => o.ArmedForces.GetEquipedMenScore(o.Population, MilitaryEquipmentType.All)).Where(x => x.Policies.ForeignPolicy == ForeignPolicy.None).ToList();

            List<ICountry> defenders = new List<ICountry>();
            for (int i = 0; i < byEquippedMen.Count && defenders.Count < 10 * WorldWarNumber; i++)
            {
                if (!attackers.Contains(byEquippedMen[i]))
                {
                    defenders.Add(byEquippedMen[i]);
                }
            }

            // The WorldWar constructor takes defenders first; the high-infamy group is passed as
            // its second side.
            var war = new WorldWar(defenders, attackers, WorldWarNumber, Date);
            // The war is added before TensionLevel's setter raises its event.
            Wars.Add(war);
            return war;
        }

        /// <summary>
        /// Checks if Attackers is in war with Defenders
        /// </summary>
        /// <param name="allies">If checking for allies you can change the order of checking. If checking not allies you can only check in one way.</param>
        /// <param name="country1">Country that can or not be in war with the second passed country</param>
        /// <param name="country2">Country that should or not be in war with the first passed country</param>
        /// <returns>True if the two countries can go to war with each other; otherwise, false.</returns>
        public bool CanGoToWar(bool allies, ICountry country1, ICountry country2)
        {
            // A country can never go to war with itself.
            if (country1.Id == country2.Id)
            {
                return false;
            }
            foreach (var war in Wars)
            {
                // With allies set, only being on opposite sides of a war blocks; otherwise any
                // shared war, on either side, blocks.
                if (allies == true)
                {
                    if (war.Defenders.Any(contribution => contribution.CountryId == country1.Id) && war.Attackers.Any(contribution => contribution.CountryId == country2.Id))
                    {
                        return false;
                    }
                    else if (war.Attackers.Any(contribution => contribution.CountryId == country1.Id) && war.Defenders.Any(contribution => contribution.CountryId == country2.Id))
                    {
                        return false;
                    }
                    else
                        continue;
                }
                else
                {
                    if (war.Defenders.Any(contribution => contribution.CountryId == country1.Id) && war.Defenders.Any(contribution => contribution.CountryId == country2.Id))
                    {
                        return false;
                    }
                    else if (war.Attackers.Any(contribution => contribution.CountryId == country1.Id) && war.Attackers.Any(contribution => contribution.CountryId == country2.Id))
                    {
                        return false;
                    }
                    else if (war.Defenders.Any(contribution => contribution.CountryId == country1.Id) && war.Attackers.Any(contribution => contribution.CountryId == country2.Id))
                    {
                        return false;
                    }
                    else if (war.Attackers.Any(contribution => contribution.CountryId == country1.Id) && war.Defenders.Any(contribution => contribution.CountryId == country2.Id))
                    {
                        return false;
                    }
                    else
                        continue;
                }
            }
            return true;
        }

        /// <summary>
        /// Retrieves the country associated with the specified ID from <see cref="Countries"/>.
        /// </summary>
        /// <param name="id">The ID of the country to retrieve.</param>
        /// <returns>An <see cref="ICountry"/> object representing the country associated with the specified ID, or null if no country is found.</returns>
        public ICountry GetCountryById(int id)
        {
            // Several matches are only logged, and the first is returned; no match logs a warning
            // and returns null.
            var country = Countries.Where(x => x.Id == id);
            if (!country.Any())
            {
                LogWarning(Date, $"No countries with Id {id} found");
            }

            if (country.Count() > 1)
            {
                LogWarning(Date, $"{country.Count()} countries with Id {id} found");
            }
            return country.FirstOrDefault();
        }

        /// <summary>
        /// Retrieves a <see cref="War"/> object from the collection of <see cref="Wars"/> based on its unique ID.
        /// </summary>
        /// <param name="id">The unique ID of the war to retrieve.</param>
        /// <returns>A <see cref="War"/> object representing the war with the specified ID, or null if no matching war is found.</returns>
        public War GetWarById(int id)
        {
            return Wars.Where(x => x.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Extracts distinct countries from a collection of battle contributions.
        /// </summary>
        /// <param name="contributions">The battle contributions from which to extract countries.</param>
        /// <returns>A list of distinct countries involved in the battle.</returns>
        public List<ICountry> ExtractCountriesFromContributions(List<BattleContribution> contributions)
        {
            // A hash set removes countries listed more than once and makes each lookup quick.
            var contributionCountryIds = contributions.Select(contribution => contribution.CountryId).ToHashSet();

            return Countries.Where(country => contributionCountryIds.Contains(country.Id)).ToList();
        }


        public void RemoveCountryFromWars(ICountry country)
        {
            // LeaveWar is called inside a loop over Wars, so it must not add to or remove from
            // Wars.
            foreach (var war in Wars)
            {
                if (war.Attackers.Any(x => x.CountryId == country.Id) || war.Defenders.Any(x => x.CountryId == country.Id))
                {
                    war.LeaveWar(country);
                }
            }
        }
    }
