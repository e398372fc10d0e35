using System.Text.Json.Serialization;
using Century.Library.Events;
using Century.Library.SaveAndLoad;
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Generators;
using static RalraZo.Globals;
using RalraZo.Logging;
using RalraZo.Populations;
using RalraZo.Wars;
using Century.Library.Constants;
using Century.Library.Implementations;

namespace Century.Library.Wars
{
    /// <summary>
    /// Class that represents a war between countries
    /// </summary>
    public class War
    {
        /// <summary>
        /// Unique id of the war
        /// </summary>
        [JsonPropertyName("Id")]
        public int Id { get; private set; }

        /// <summary>
        /// Global unique id counter for the war class
        /// </summary>
        private static int globalWarId = 100;

        /// <summary>
        /// Public getter for globalWarId
        /// </summary>
        /// <returns>globalWarId</returns>
        public static int GetGlobalWarId()
        {
            return globalWarId;
        }

        /// <summary>
        /// Setter for globalWarId
        /// </summary>
        /// <param name="id">Global war id to be assigned</param>
        public static void SetGlobalWarId(int id)
        {
            globalWarId = id;
        }

        /// <summary>
        /// Name of the war
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Type of the war 
        /// </summary>
        public WarType Type { get; set; }
        /// <summary>
        /// Goal of the war
        /// </summary>
        public WarGoal Goal { get; set; }
        /// <summary>
        /// List of attacker contributors 
        /// </summary>
        [JsonPropertyName("Attackers")]
        public List<BattleContribution> Attackers { get; protected set; } = [];
        /// <summary>
        /// List of defender contributors
        /// </summary>
        [JsonPropertyName("Defenders")]
        public List<BattleContribution> Defenders { get; protected set; } = [];
        /// <summary>
        /// Flag for the war to see if it active or not 
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Date as daytime when the war started
        /// </summary>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Number of unit casualties on the attacker side, aggregated from the battles of the war 
        /// </summary>
        public UInt64 AttackUnitsLosses { get{ UInt64 sum = 0; foreach( Battle battle in this.Battles ){ sum += battle.AttackUnitsLosses; }; return sum; } }
        /// <summary>
        /// Number of unit casualties on the defense side, aggregated from the battles of the war 
        /// </summary>
        public UInt64 DefenseUnitsLosses { get{ UInt64 sum = 0; foreach( Battle battle in this.Battles ){ sum += battle.DefenseUnitsLosses; }; return sum; } }
        /// <summary>
        /// Amount of destroyed development in the attackers party, aggregated from previous battles 
        /// </summary>
        public double DestroyedDevelopmentAttackers { get{ Double sum = 0d; foreach( Battle battle in this.Battles ){ sum += battle.DestroyedDevelopmentAttackers; }; return sum; } }
        /// <summary>
        /// Amount of destroyed development in the defenders party, aggregated from previous battles 
        /// </summary>
        public double DestroyedDevelopmentDefenders { get{ Double sum = 0d; foreach( Battle battle in this.Battles ){ sum += battle.DestroyedDevelopmentDefenders; }; return sum; } }
        /// <summary>
        /// Amount of dead attacker civilians in datt party, aggregated from previous battles 
        /// </summary>
        public double DeadAttackerCivilians { get{ Double sum = 0d; foreach( Battle battle in this.Battles ){ sum += battle.DeadAttackerCivilians; }; return sum; } }
        /// <summary>
        /// Amount of dead defender civilians in datt party, aggregated from previous battles 
        /// </summary>
        public double DeadDefenderCivilians { get{ Double sum = 0d; foreach( Battle battle in this.Battles ){ sum += battle.DeadDefenderCivilians; }; return sum; } }
        /// <summary>
        /// Attacker's military equipment losses 
        /// </summary>
        public MilitaryEquipment AttackLosses { get; set; }
        /// <summary>
        /// Defender's military equipment losses 
        /// </summary>
        public MilitaryEquipment DefenseLosses { get; set; }
        /// <summary>
        /// Backing field for WarScore; the serialization constructor writes it directly, so a
        /// loaded score of 100 or -100 does not end the war again.
        /// </summary>
        private double _warscore;
        /// <summary>
        /// This is a score system that start from 0
        /// +1 for every battlewins the attackers
        /// -1 for every battlewns the defenders
        /// if the score reach 100 the defender surrenders
        /// if the score reach -100 the attacker surrenders 
        /// </summary>
        public double WarScore
        {
            get => _warscore;
            set
            {
                // Any value below -99 counts as an attacker surrender. The score is pinned to
                // -100, so repeated decrements stay at -100, but each further set calls EndWar
                // again.
                if (value < -99) 
                {
                    _warscore = -100;
                    // A defender win can't keep a conquest goal, so it falls back to Auto before
                    // the surrender terms are applied.
                    if (Goal == WarGoal.Conquest)
                    {
                        Goal = WarGoal.Auto;
                    }
                    // EndWar receives the surrendering side first. Here that is the attackers, so
                    // the defenders are passed as the winning side in the first argument slot.
                    Surrender.EndWar(Constants.Constants.World.ExtractCountriesFromContributions(Defenders), Constants.Constants.World.ExtractCountriesFromContributions(Attackers), this.Goal);
                    IsActive = false;
                }
                else if (value > 99)
                {
                    
                    // Above 99 the defenders surrender and the score is pinned to 100. Example:
                    // 98.5 + 2 = 100.5, which stores 100 and ends the war.
                    _warscore = 100;
                    Surrender.EndWar(Constants.Constants.World.ExtractCountriesFromContributions(Attackers), Constants.Constants.World.ExtractCountriesFromContributions(Defenders), this.Goal);
                    IsActive = false;
                }
                else _warscore = value;
            }
        }

        /// <summary>
        /// List of battles that belongs to the war
        /// </summary>
        [JsonConverter(typeof(BattleListConverter))]
        public List<Battle> Battles { get; set; } = [];


        /// <summary>
        /// Serialization constructor for the War class
        /// </summary>
        /// <param name="id">War unique id</param>
        /// <param name="name">War name</param>
        /// <param name="type">War type</param>
        /// <param name="attackers">Attacker contributors</param>
        /// <param name="defenders">Defender contributors</param>
        /// <param name="battles">List of battles</param>
        /// <param name="isActive">War active or not</param>
        /// <param name="startDate">War start date</param>
        /// <param name="warScore">Current war score</param>
        /// <param name="goal">Goal of the war</param>
        /// <param name="attackLosses">Attackers unit losses</param>
        /// <param name="defenseLosses">Defenders unit losses</param>
        [JsonConstructor]
        public War(int id, string name, WarType type, List<BattleContribution>? attackers, List<BattleContribution>? defenders, List<Battle> battles, bool isActive, DateTime startDate, double warScore, WarGoal goal ,MilitaryEquipment attackLosses, MilitaryEquipment defenseLosses)
        {
            Id = id;
            Name = name;
            Type = type;
            Attackers = attackers ?? [];
            Defenders = defenders ?? [];
            Battles = battles ?? [];
            IsActive = isActive;
            StartDate = startDate;
            // The field, not the WarScore setter, so a saved score of 100 or -100 does not apply
            // the surrender terms a second time during load.
            _warscore = warScore;
            Goal = goal;
            AttackLosses = attackLosses;
            DefenseLosses = defenseLosses;
        }

        /// <summary>
        /// Constructor that can be used for example for world wars
        /// </summary>
        /// <param name="attackers">Attacker side countries</param>
        /// <param name="defenders">Defender side countries</param>
        /// <param name="warType">Type of the war</param>
        /// <param name="startdate">The date when the war starts</param>
        /// <param name="goal">Goal of the war</param>
        public War(List<ICountry> attackers, List<ICountry> defenders, WarType warType, DateTime startdate, WarGoal goal = WarGoal.Auto)
        {
            
            // The check runs first, but the id is taken even when it fails, so a rejected war
            // still consumes a number from the global counter.
            bool isSafe = SafetyCheckCountries(attackers, defenders, warType);
            
            // Interlocked keeps ids unique when wars are built on several threads. The first war
            // gets 101 because the counter starts at 100.
            Id = Interlocked.Increment(ref globalWarId);
            if (isSafe)
            {
                Type = warType;
                // The ToList copies mean later edits to the caller's lists don't change the war's
                // sides.
                Attackers = BattleContribution.ConvertCountryListToBattleContributionList(attackers.ToList());
                Defenders = BattleContribution.ConvertCountryListToBattleContributionList(defenders.ToList());
                WarScore = 0;
                IsActive = true;
                this.StartDate = startdate;
                this.Goal = goal;
                AttackLosses = new MilitaryEquipment();
                DefenseLosses = new MilitaryEquipment();
 
                // Starting a war raises each attacker's infamy by 10 and lowers each defender's by
                // 10.
                foreach (var o in attackers)
                {
                    o.Infamy += Constants.Constants.InfamyChangeStartWar;
                }

                foreach (var o in defenders)
                {
                    o.Infamy += Constants.Constants.InfamyChangeTargetOfWar;
                }

                if (warType == WarType.War)
                {
                    Name = WarNameGenerator.GenerateWarName(attackers.Select(o => o.Name).ToList(), defenders.Select(o => o.Name).ToList());
                    // A lone defender with area or population under 1000 is treated as
                    // conquerable, but only when the caller left the goal on Auto.
                    if (defenders.Count == 1)
                    {
                        if ((defenders[0].Territory.Area < 1000 || defenders[0].Population.Amount < 1000) && Goal == WarGoal.Auto)
                        {
                            Goal = WarGoal.Conquest;
                        }
                    }

                }
            }
            else this.IsActive = false;
        }

        /// <summary>
        /// Constructor that can be used for example for world wars, with explicitly set name
        /// </summary>
        /// <param name="attackers">Attacker side countries</param>
        /// <param name="defenders">Defender side countries</param>
        /// <param name="warType">Type of the war</param>
        /// <param name="startdate">The date when the war starts</param>
        /// <param name="name">Name of the war</param>
        /// <param name="goal">Goal of the war</param>
        public War(List<ICountry> attackers, List<ICountry> defenders, WarType warType, DateTime startdate, string name, WarGoal goal = WarGoal.Auto) : this(attackers, defenders, warType, startdate, goal)
        {
            // This runs after the chained constructor, so it overrides the generated name even
            // when the safety check failed.
            this.Name = name;
        }

        /// <summary>
        /// Build the war with a single attacker and defender 
        /// </summary>
        /// <param name="attacker">Country that instigated the war</param>
        /// <param name="defender">Target of the invasion</param>
        /// <param name="warType">Type of the war</param>
        /// <param name="startdate">Starting date and time of the war</param>
        /// <param name="goal">Goal of the war</param>
        public War(ICountry attacker, ICountry defender, WarType warType, DateTime startdate, WarGoal goal = WarGoal.Auto)
        {
            Id = Interlocked.Increment(ref globalWarId);
            // Countries are compared by Name here, not by reference or Id.
            if (attacker.Name.Equals(defender.Name))
            {
                LogEvent.LogAnEvent(startdate, attacker.Name+" can't go to war with yourself", LogLevel.Exception,this);
                this.IsActive = false;
            }
            else
            {
                this.Type = warType;
                this.Attackers = BattleContribution.ConvertCountryToBattleContributionList(attacker);
                this.Defenders = BattleContribution.ConvertCountryToBattleContributionList(defender);
                this.WarScore = 0;
                this.StartDate = startdate;
                this.IsActive = true;
                this.Goal = goal;
                attacker.Infamy += Constants.Constants.InfamyChangeStartWar;
                defender.Infamy += Constants.Constants.InfamyChangeTargetOfWar;
                this.Name = WarNameGenerator.GenerateWarName(attacker.Name, defender.Name);
                AttackLosses = new MilitaryEquipment();
                DefenseLosses = new MilitaryEquipment();
            }
        }
        /// <summary>
        /// Checking three things
        /// 1. There is actual attacker country
        /// 2. There is actual defender country
        /// 3. Countries doesn't appear in both sides
        /// </summary>
        /// <param name="attackers"></param>
        /// <param name="defenders"></param>
        /// <param name="warType"></param>
        /// <returns></returns>
        private bool SafetyCheckCountries(List<ICountry> attackers, List<ICountry> defenders,WarType warType)
        {
            // safety check, for an not fictional case there must be an attacker and one defender
            if (!attackers.Any() || !defenders.Any())
            {
                // An empty side is reported using the world date, not the war's start date,
                // because no start date has been stored yet.
                LogEvent.LogAnEvent(Constants.Constants.World.Date, $"War must have countries to start! {attackers.Count} attackers, {defenders.Count} defenders in({warType})", LogLevel.Exception,this);
                return false;
            }
            // Safety check, a country can't be in the attackers and defenders list
            foreach (var country in attackers)
            {
                // Contains uses the list's equality for ICountry, so two distinct objects that
                // describe the same country pass this check.
                if (defenders.Contains(country))
                {
                    LogEvent.LogAnEvent(Constants.Constants.World.Date, $"Country {country.Name} can't be in attackers and defenders in ({warType})", LogLevel.Exception, this);
                    return false;
                }
            }

            return true;
        }

        
        /// <summary>
        /// Join a country to a war for a side
        /// </summary>
        /// <param name="joiner">The country that joins the war</param>
        /// <param name="attacker">Attacker side or not</param>
        public void JoinWar(ICountry joiner, bool attacker )
        {
            // Duplicates are found by Name against both sides, so a country can never be on both
            // sides through this method.
            if(Constants.Constants.World.ExtractCountriesFromContributions(Attackers).Any(item => item.Name == joiner.Name ) || Constants.Constants.World.ExtractCountriesFromContributions(Defenders).Any(item => item.Name == joiner.Name))
            {
                LogEvent.LogAnEvent(Constants.Constants.World.Date, joiner.Name+" is already in the war: "+this.Name, LogLevel.Warning,this);
                return;
            }
            if (attacker)
            {
                Attackers.Add(BattleContribution.ConvertCountryToBattleContribution(joiner));
                joiner.Infamy += 10;
            }
            else
            {
                Defenders.Add(BattleContribution.ConvertCountryToBattleContribution(joiner));
                // Joining either side adds infamy, unlike the constructors, which lower defenders'
                // infamy.
                joiner.Infamy += 10;
            }
            Constants.Constants.World.TriggerEvent(new GameEventArgs(date:Constants.Constants.World.Date,title:joiner.Name+" enters "+this.Name,description:"",imageUrl:"warstarts", additionalParameters: new List<int>{joiner.Id}));
        }
        
        /// <summary>
        /// Remove a country from the war 
        /// </summary>
        /// <param name="leaver"></param>
        public void LeaveWar(ICountry leaver )
        {
            // Membership is tested against the country objects returned by the world, but removal
            // is by CountryId.
            if (Constants.Constants.World.ExtractCountriesFromContributions(Attackers).Contains(leaver))
            {
                Attackers.RemoveAll(contribution => contribution.CountryId == leaver.Id);
                // An attacker leaving costs one point, and a defender leaving gains one. Either
                // change can reach the surrender threshold and end the war.
                WarScore-- ;
            }
            else if (Constants.Constants.World.ExtractCountriesFromContributions(Defenders).Contains(leaver))
            {
                Defenders.RemoveAll(contribution => contribution.CountryId == leaver.Id);
                WarScore++ ;
            }
            else
            {
                LogEvent.LogAnEvent(Constants.Constants.World.Date, leaver.Name+" is not in the war: "+this.Name, LogLevel.Warning,this);
            }

            // A side left empty ends the war without a surrender; this also runs when the leaver
            // was not in the war.
            if (Attackers.Count==0 || Defenders.Count==0)
            {
                IsActive = false;
            }
            
        }
        
        /// <summary>
        /// A method to check each side armies if they can actually fight a battle
        /// </summary>
        /// <returns></returns>
        private bool[][] HasArmedForces()
        {
                         
            // Index 0 is land, 1 is sea and 2 is air. A side can fight in a domain if any one of
            // its members can.
            var attackerside = new bool[]{false, false,false};
            var defenderside = new bool[]{false, false,false};
            foreach (var attacker in Attackers)
            {
                // Contributions whose country id no longer resolves are skipped and add no force.
                var attackingCountry = Constants.Constants.World.GetCountryById(attacker.CountryId);
                if (attackingCountry is not null)
                {
                    bool[] army = attackingCountry.ArmedForces.HasArmedForcesToBattle(attackingCountry.Population);
                    if (army[0])
                    {
                        attackerside[0] = true;
                    }
                    if(army[1])
                    {
                        attackerside[1] = true;
                    }
                    if(army[2])
                    {
                        attackerside[2] = true;
                    }
                }
            }
            foreach (var defender in Defenders)
            {
                var defendingCountry = Constants.Constants.World.GetCountryById(defender.CountryId);
                if (defendingCountry is not null)
                {
                    bool[] army = defendingCountry.ArmedForces.HasArmedForcesToBattle(defendingCountry.Population);
                    if (army[0])
                    {
                        defenderside[0] = true;
                    }
                    if (army[1])
                    {
                        defenderside[1] = true;
                    }
                    if (army[2])
                    {
                        defenderside[2] = true;
                    }
                }
            }
            return [attackerside,defenderside];
        }
        
        /// <summary>
        /// Check whether the country is the war or not
        /// </summary>
        /// <param name="country">Country to examine</param>
        /// <returns>A boolean</returns>
        public bool IsInWar(ICountry country)
        {
            // Membership is by Id, unlike JoinWar, which matches by Name.
            return Attackers.Where(p=> p.CountryId == country.Id).Any() || Defenders.Where(p=> p.CountryId == country.Id).Any();
        }
        public bool IsInWar(int countryId)
        {
            return Attackers.Where(p=> p.CountryId == countryId).Any() || Defenders.Where(p=> p.CountryId == countryId).Any();
        }

        /// <summary>
        /// Method to trigger a battle in the war
        /// </summary>
        /// <param name="type">Type of the battle</param>
        /// <param name="date">Date of the battle</param>
        /// <param name="countries">An Enumerable list of the countries in the war, this is used for score purposes</param>
        public void TriggerBattle(BattleType type, DateTime date, IEnumerable<ICountry> countries)
        {
            // This is computed on every call, including the Undefined branch, which recurses and
            // computes it again.
            var armies = HasArmedForces();
            if (type == BattleType.Undefined)
            {
                LogEvent.LogAnEvent(date, "Battle type undefined", LogLevel.Normal,this);
                // Naval wars always resolve an undefined battle as a sea battle; other wars pick
                // land, sea or air with equal chance.
                if (this.Type == WarType.Naval)
                {
                    LogEvent.LogAnEvent(date, "Trigger sea battle", LogLevel.Normal, this);
                    this.TriggerBattle(BattleType.Sea, date, countries);
                }
                else
                {
                    // Rnd.Next(0, 3) returns 0, 1 or 2, so the default case is not reached.
                    var battleTypeNumber = Rnd.Next(0, 3);
                    switch (battleTypeNumber)
                    {
                        case 0:
                            LogEvent.LogAnEvent(date, "Trigger land battle", LogLevel.Normal, this);
                            this.TriggerBattle(BattleType.Land, date, countries);
                            break;
                        case 1:
                            LogEvent.LogAnEvent(date, "Trigger sea battle", LogLevel.Normal, this);
                            this.TriggerBattle(BattleType.Sea, date, countries);
                            break;
                        case 2:
                            LogEvent.LogAnEvent(date, "Trigger air battle", LogLevel.Normal, this);
                            this.TriggerBattle(BattleType.Air, date, countries);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException($"No {battleTypeNumber} case in Battle in War");
                    }
                }

            }
            else if (type == BattleType.Land)
            {
                LogEvent.LogAnEvent(date, "Battle type land", LogLevel.Normal,this);
                // A land battle needs land forces on both sides. If only one side has them, it
                // wins a point without fighting; if neither does, nothing changes.
                if (armies[0][0]  && armies[1][0])
                {
                    LogEvent.LogAnEvent(date, "LandBattle start", LogLevel.Normal,this);
                    Battle battle = new LandBattle(Constants.Constants.World.ExtractCountriesFromContributions(Attackers), Constants.Constants.World.ExtractCountriesFromContributions(Defenders), date);
                    Battles.Add(battle);
                    // The score change comes from the battle itself, and the setter may end the
                    // war at this point. Losses are still added afterwards.
                    WarScore += battle.GetScore(countries);
                    LogEvent.LogAnEvent(date, "LandBattle end", LogLevel.Normal,this);
                    this.AttackLosses.AddArmedForces(battle.AttackLosses);
                    this.DefenseLosses.AddArmedForces(battle.DefenseLosses);
                }
                else
                {
                    if(armies[0][0])
                    {
                        LogEvent.LogAnEvent(date, "LandBattle skip", LogLevel.Normal, this);
                        WarScore += 1;
                    }
                    else
                    {
                        if (armies[1][0])
                        {

                            LogEvent.LogAnEvent(date, "LandBattle skip", LogLevel.Normal, this);
                            WarScore -= 1;
                        }
                    }
                }
            }
            else if (type == BattleType.Sea)
            {
                LogEvent.LogAnEvent(date, "Battle type sea", LogLevel.Normal,this);
                if (armies[0][1]  && armies[1][1])
                {
                    LogEvent.LogAnEvent(date, "SeaBattle start", LogLevel.Normal,this);
                    Battle battle = new SeaBattle(Constants.Constants.World.ExtractCountriesFromContributions(Attackers), Constants.Constants.World.ExtractCountriesFromContributions(Defenders), date);
                    Battles.Add(battle);
                    WarScore += battle.GetScore(countries);
                    LogEvent.LogAnEvent(date, "SeaBattle end", LogLevel.Normal,this);
                    this.AttackLosses.AddArmedForces(battle.AttackLosses);
                    this.DefenseLosses.AddArmedForces(battle.DefenseLosses);
                }
                else
                {
                    if (armies[0][1])
                    {
                        LogEvent.LogAnEvent(date, "SeaBattle skip", LogLevel.Normal,this);
                        this.WarScore += 1;
                    }
                    else
                    {
                        if (armies[1][1])
                        {
                            LogEvent.LogAnEvent(date, "SeaBattle skip", LogLevel.Normal,this);
                            this.WarScore -= 1;
                        }
                    }
                }
                
            }
            else if (type == BattleType.Air)
            {
                LogEvent.LogAnEvent(date, "Battle type air", LogLevel.Normal,this);
                // Unlike land and sea, an air battle runs if either side has air forces, and a
                // one-sided air force gives no free point.
                if (armies[0][2] || armies[1][2] )
                {
                    LogEvent.LogAnEvent(date, "AirBattle start", LogLevel.Normal,this);
                    Battle battle = new AirBattle(Constants.Constants.World.ExtractCountriesFromContributions(Attackers), Constants.Constants.World.ExtractCountriesFromContributions(Defenders), date);
                    Battles.Add(battle);
                    WarScore += battle.GetScore(countries);
                    LogEvent.LogAnEvent(date, "AirBattle end", LogLevel.Normal,this);
                    this.AttackLosses.AddArmedForces(battle.AttackLosses);
                    this.DefenseLosses.AddArmedForces(battle.DefenseLosses);
                }
                else LogEvent.LogAnEvent(date, "AirBattle skip", LogLevel.Normal,this);
            }
            else
            {
                // Only the four listed battle types are handled; any other value throws.
                throw new ArgumentException($"No such case in War.TriggerBattle: {type}");
            }

        }

    }
}
