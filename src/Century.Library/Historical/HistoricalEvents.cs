/*
 * Builds a fixed calendar of scripted game events and hands them out by day. A static constructor
 * fills one private list of GameEventArgs. Each entry has a scheduled day, texts, an image key and
 * an int array, and may also carry an action delegate, a list of EventOption choices and a list of
 * EventAction effects. GetHistoricalEvents scans that list for entries on a given day.
 * GetGeneralEvents builds a new-year or new-century notice fresh on each call. The delegates read
 * Constants.Constants.World only when invoked; many queue country ids in the HistoricalWorld
 * attacker and defender lists, start a world war, or join an active one.
 */
using RalraZo;
using RalraZo.Events;
using RalraZo.Flags;
using static RalraZo.Globals;
using static RalraZo.Populations.Population;
using RalraZo.Wars;
using Century.Library.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using Century.Library.Constants;
using Century.Library.Historical;
using Century.Library.Wars;
using RalraZo.Equipments;
using RalraZo.Populations.Attributes;
using RalraZo.Players;
using RalraZo.Policies;
using System.Text.Json.Serialization;

namespace Century.Library.Historical
{
    /// <summary>
    /// Has no instance state. Both public methods rely on the static list, and the language runs
    /// the static constructor below before the first access to either method, so the list is
    /// already filled when they are first called.
    /// </summary>
    public static class HistoricalEvents
    {
        /// <summary>
        /// Assigned exactly once, by the last statement of the static constructor, and only read
        /// after that. GetHistoricalEvents adds this list's own elements to its result and builds
        /// none of its own, so callers asking for the same day receive the same entry objects each
        /// time.
        /// </summary>
        static List<GameEventArgs> historicalEvents;

        /// <summary>
        /// Chooses at most one notice per call, from the date alone. Title and message are looked
        /// up through Localization.GetText each time this runs. A language switch therefore shows
        /// on the next call, unlike the texts resolved once inside the static constructor.
        /// </summary>
        public static List<GameEventArgs> GetGeneralEvents(DateTime date, List<RalraZo.Countries.ICountry> allCountries)
        {
            List<GameEventArgs> results = new();

            // The century test has to come first. The first day of a year divisible by 100 also
            // passes the plain DayOfYear == 1 test, so with the branches swapped the century
            // notice could never be picked. Example: year 1900, day 1 gives 1900 % 100 = 0, so the
            // century branch wins. Year 1901, day 1 gives 1 and falls to the new-year branch. Any
            // day other than the first of the year returns an empty list.
            if (date.Year % 100 == 0 && date.DayOfYear == 1)
            {
                // Both notices pass the same image key and an empty int array and differ only in
                // their localization keys. Changing the wording means changing those keys or their
                // localized texts, not this branch logic.
                GameEventArgs newCenturyEvent = new GameEventArgs(EventType.Historical, date, Localization.GetText("new_century_title"),
                    Localization.GetText("new_century_message"), "newyear1900", new int[] { });
                results.Add(newCenturyEvent);
            }
            else if (date.DayOfYear == 1)
            {
                GameEventArgs newYearEvent = new GameEventArgs(EventType.Historical, date, Localization.GetText("new_year_title"),
                    Localization.GetText("new_year_message"), "newyear1900", new int[] { });
                results.Add(newYearEvent);
            }

            // A new list is made on every call, so a caller can add to or clear the result without
            // touching anything this class keeps.
            return results;
        }

        /// <summary>
        /// Returns every scripted entry whose day matches, in the order the static constructor
        /// added them. That order only matters among entries on the same day. For example, 1505 and
        /// 1508 share a day and come back in that order. Entry 1506 is scheduled before 1505 yet
        /// sits after it in the list, which has no effect here because each call matches a single
        /// day.
        /// </summary>
        public static List<GameEventArgs> GetHistoricalEvents(DateTime date)
        {
            List<GameEventArgs> results = new();

            // Walks the whole list on every call. The cost grows with the number of scripted
            // entries, not with how many of them match, and an empty list simply yields an empty
            // result.
            foreach (GameEventArgs args in historicalEvents)
            {
                // Comparing the .Date parts drops the time of day on both sides, so a caller
                // passing a DateTime with hours still matches an entry scheduled at midnight. Date
                // is nullable here, and .Value throws InvalidOperationException for an entry
                // without a date, so every entry added to the list must carry one.
                if (args.Date.Value.Date == date.Date)
                {
                    // Nothing is deduplicated or filtered beyond the day. Entries 101 and 102
                    // share a day, so a lookup of that day returns both, 101 first.
                    results.Add(args);
                }
            }

            return results;
        }

        /// <summary>
        /// Runs once, on the first use of HistoricalEvents, and only constructs objects; it neither
        /// reads nor changes any country. Every delegate and OptionAction built here looks up
        /// Constants.Constants.World when it runs. The world therefore only has to exist by then,
        /// not while this constructor executes. If any statement in this constructor throws, the
        /// language reports TypeInitializationException on that access and on every later one.
        /// </summary>
        static HistoricalEvents()
        {
            // Filled locally and published to historicalEvents only by the final statement, so the
            // field never points at a partly built list.
            List<GameEventArgs> events = new List<GameEventArgs>();

            // The simplest shape of entry. It has a leading number, the event type, the day, a
            // title, a message, an image key, an int array and an actions list of EventAction
            // objects, with no delegate and no options. The numbers inside each action constructor
            // are passed through exactly as written, so editing them changes only this entry's
            // effects.
            GameEventArgs open_door = new GameEventArgs(100, EventType.Historical, new DateTime(1900, 1, 2),
                "U.S. Secretary of State John Hay announces the Open Door Policy",
                "The Open Door Policy  called for a system of equal trade and investment and to guarantee the territorial integrity of Qing China",
                "opendoor1900",
                new int[] { 4, 1 }, actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(-1, 4 ),
                new Actions.InfamyAction(-1, 4 ),

                new Actions.WarLevelAction(-1, 1 ),});
            // Each Add appends to the end of the list. Entries on the same day are therefore
            // returned in the order of these Add calls, whatever the order of their dates in the
            // file.
            events.Add(open_door);

            // Shares its scheduled day with entry 102, so one lookup of that day returns both,
            // this one first. Its action list holds a single WarLevelAction whose second argument
            // is the only number in its int array.
            GameEventArgs tosca = new GameEventArgs(101, EventType.Historical, new DateTime(1900, 1, 14),
                "Puccini's opera Tosca premieres in Rome",
                "Puccini's Tosca is a dramatic opera set in 19th-century Rome, blending themes of love, jealousy, and political intrigue",
                "tosca1900",
                new int[] { 10 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.WarLevelAction(-1, 10)});
            events.Add(tosca);

            // The nine EventActions form three groups of WarLevel, Infamy and Money, each passing
            // -1. Each group takes one of the three numbers in the int array as its second
            // argument. The list ends with a WorldTensionAction, which takes only a single
            // argument.
            GameEventArgs samoa1900 = new GameEventArgs(102, EventType.Historical, new DateTime(1900, 1, 14),
                "Lasting peace in Samoa",
                "The U.S. Senate accepts the British-German Treaty of 1899, in which the United Kingdom renounces its claims to the American Samoa portion of the Samoan Islands.",
                "samoa1900",
                new int[] { 4, 2, 5 },
                actions: new List<RalraZo.Actions.EventAction> {

                new Actions.WarLevelAction(-1, 4),
                new Actions.InfamyAction(-1, 4),
                new Actions.MoneyAction(-1, 4),

                new Actions.WarLevelAction(-1, 2),
                new Actions.InfamyAction(-1, 2),
                new Actions.MoneyAction(-1, 2),

                new Actions.WarLevelAction(-1, 5),
                new Actions.InfamyAction(-1, 5),
                new Actions.MoneyAction(-1, 5),

                new Actions.WorldTensionAction(-1),


                });
            events.Add(samoa1900);

            // Mixes signs. Both MoneyActions pass -1, while the InfrastructureAction passes 1.
            // Each action's second argument is one of the numbers in the int array, in the same
            // order.
            GameEventArgs canal1900 = new GameEventArgs(103, EventType.Historical, new DateTime(1900, 2, 5),
                "Powers seek to connect the Atlantic Ocean with the Pacific Ocean",
                "The United Kingdom and the United States sign a treaty for the building of a Central American shipping canal across Central America in Nicaragua",
                "canal1900",
                new int[] { 4, 2, 46 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(-1, 4),
                new Actions.MoneyAction(-1, 2),
                new Actions.InfrastructureAction(1, 46 ),
                });
            events.Add(canal1900);

            // Ends its action list with WorldTensionAction(-1), as entries 102 and 205 also do.
            // The other two actions both pass -1 with the same second argument as the single
            // number in the int array.
            GameEventArgs hague = new GameEventArgs(104, EventType.Historical, new DateTime(1900, 2, 6),
                "Permanent Court of Arbitration",
                "The International Arbitration Court at The Hague is created, when the Netherlands' Senate ratifies an 1899 peace conference decree",
                "hague1910",
                new int[] { 7 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.InfamyAction(-1, 7 ),
                new Actions.MoneyAction(-1, 7 ),
                new Actions.WorldTensionAction(-1),
                });
            events.Add(hague);

            // Carries both an action delegate and an actions list. The delegate does the step that
            // changes the world's structure, creating a war, while the list holds simple
            // EventAction effects. It is typed EventType.War rather than Historical.
            GameEventArgs manchuria = new GameEventArgs(105, EventType.War, new DateTime(1900, 6, 14)
                , "The Russian invasion of Manchuria",
                "The invasion began under the pretext of protecting Russian interests amid the ongoing Boxer Rebellion, which has seen anti-foreign and anti-Christian uprisings throughout China. Russian forces swiftly crossed into Manchuria, seizing key strategic points and railways crucial for their economic and military operations.",
                "ruschina1900",
                new int[] { 3, 1 },
                action: delegate ()
                {
                    // Countries are fetched by id when the delegate runs, not when the entry is
                    // built. The war therefore uses whatever country objects the world holds at
                    // that moment.
                    var russia = Constants.Constants.World.GetCountryById(3);
                    // Each side list holds one country. WarType.Regional matters: every later
                    // check in this file looks only for an active WarType.World war, so this war
                    // is never chosen there as the one to join.
                    var war = Constants.Constants.World.GenerateWar(new List<RalraZo.Countries.ICountry>() { russia }, new List<RalraZo.Countries.ICountry>() { Constants.Constants.World.GetCountryById(1) }, WarType.Regional);
                    // The war returned by GenerateWar is renamed at once. The text is the same
                    // string given to this entry's WarDummyAction, so both carry one name.
                    war.Name = "Russian invasion of Manchuria";
                },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(-1, 3 ),
                new Actions.WarDummyAction("Russian invasion of Manchuria", 3),
                });
            events.Add(manchuria);

            // Pairs a negative MoneyAction with a positive InfrastructureAction, both with the
            // same second argument as the single number in the int array. The message holds a \n,
            // which splits it into two lines wherever line breaks are honoured.
            GameEventArgs aus = new GameEventArgs(201, EventType.Historical, new DateTime(1901, 1, 1), "The Australian colonies federate",
                "The Commonwealth of Australia Constitution Act 1900 was passed on 5 July 1900 and given Royal Assent by Queen Victoria on 9 July 1900.\nIt was proclaimed today in Centennial Park, Sydney. Sir Edmund Barton was sworn in as the interim Prime Minister, leading an interim Federal ministry of nine members.",
                "confederateaustralia",
                new int[] { 2 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(-1, 2),
                new Actions.InfrastructureAction(1, 2),
                });
            events.Add(aus);

            // Title and message come from Localization.GetText while the static constructor runs,
            // unlike the literal strings of most entries. They reflect whichever language is
            // active when the class is first touched and stay fixed after that.
            GameEventArgs victoria = new GameEventArgs(202, EventType.Historical, new DateTime(1901, 1, 22), Localization.GetText("victoria_title"),
                Localization.GetText("victoria_message"),
                "victoria",
                new int[] { 2 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(-1, 2)});
            events.Add(victoria);

            // Signs differ between the pairs. The first pair passes 1 to both WarLevelAction and
            // InfamyAction. The two later pairs pass 1 to WarLevelAction and -1 to InfamyAction.
            GameEventArgs emilyhobhouse = new GameEventArgs(203, EventType.Historical, new DateTime(1901, 6, 1), "Emily Hobhouse Exposes Grim Reality",
                "Emily Hobhouse reports on the poor conditions in 45 British internment camps for Boer women and children in South Africa.",
                "emilyhobhouse",
                new int[] { 2, 47 },
                actions: new List<RalraZo.Actions.EventAction> {

                new Actions.WarLevelAction(1, 2),
                new Actions.InfamyAction(1, 2),

                new Actions.WarLevelAction(1, 47),
                new Actions.InfamyAction(-1, 47),

                new Actions.WarLevelAction(1, 58),
                new Actions.InfamyAction(-1, 58),});
            events.Add(emilyhobhouse);

            // One of the few entries whose WarLevelAction passes a positive 1. It is paired with a
            // MoneyAction passing -1, and both use the single number in the int array.
            GameEventArgs mckinley = new GameEventArgs(204, EventType.Historical, new DateTime(1901, 9, 6), "US President assasinated!",
                "William McKinley's second term ended early when he was shot, by Leon Czolgosz, an anarchist",
                "mckinley",
                new int[] { 4 },
                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WarLevelAction(1,4),
                    new Actions.MoneyAction(-1,4) });
            events.Add(mckinley);

            // The largest action list in the file. Its first arguments include 1.5 and 0.5, which
            // a double literal allows only if MoneyAction's amount parameter accepts a double. One
            // MoneyAction passes -5. The list ends with a WorldTensionAction(-1).
            GameEventArgs nobel01 = new GameEventArgs(205, EventType.Historical, new DateTime(1901, 12, 10), "First Nobel Prizes awarded",
                "Physics: Wilhelm Röntgen (Germany) \nChemistry: Jacobus Henricus van 't Hoff (Netherlands)\nMedicine: Emil von Behring (Germany) \nLiterature: Sully Prudhomme (France) \nPeace: Henry Dunant (Switzerland) and Frédéric Passy (France)",
                "nobel01",
                new int[] { 5, 7, 9, 31, 19 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(2,5),
                new Actions.HealthcareAction(1,5),
                new Actions.EducationAction(2,5),

                new Actions.MoneyAction(1,7),
                new Actions.EducationAction(1,7 ),

                new Actions.WarLevelAction(-1,9),
                new Actions.MoneyAction(1.5, 9),
                new Actions.InfamyAction(-1,9),
                new Actions.EducationAction(1,9 ),

                new Actions.WarLevelAction(-1,31),
                new Actions.MoneyAction(0.5, 31),
                new Actions.InfamyAction(-1,31),

                new Actions.WarLevelAction(-1,19),
                new Actions.MoneyAction(-5,19),
                new Actions.InfamyAction(-1,19),
                new Actions.EducationAction(1,19),
                new Actions.WorldTensionAction(-1),


                });
            events.Add(nobel01);

            // Three positive actions for one number, namely money, infrastructure and education,
            // each passing 1. The message embeds escaped quotes and a \n.
            GameEventArgs marconi1 = new GameEventArgs(206, EventType.Historical, new DateTime(1901, 12, 12), "Guglielmo Marconi receives the first transatlantic radio signal",
                "On 12 December 1901, Guglielmo Marconi and his assistant, George Kemp, heard the faint clicks of Morse code for the letter \"s\" transmitted without wires across the Atlantic Ocean.\nThis achievement, the first reception of transatlantic radio signals, led to considerable advances in both science and technology.",
                "marconi",
                new int[] { 10 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(1,10),
                new Actions.InfrastructureAction(1,10),
                new Actions.EducationAction(1,10 ),});
            events.Add(marconi1);

            // Creates a new country when its delegate runs, using the country with id 4 as a
            // template, and is typed SocialProtests. The steps run in a fixed order. The new
            // Country is shaped first and its ratios reset. It is then passed to
            // CreateNewNationFromTemplate, the result is added to World.Countries, and only then
            // are some ratios changed again.
            GameEventArgs cuba = new GameEventArgs(300, EventType.SocialProtests, new DateTime(1902, 5, 20), "The Independence of Cuba",
                "After the Spanish–American War, Spain and the United States signed the 1898 Treaty of Paris, by which Spain ceded Puerto Rico, the Philippines, and Guam to the United States for the sum of $20 million (equivalent to $730 million in 2023). With the end of United States Military Government (USMG) jurisdiction, Cuba gained formal independence on 20 May 1902, as the Republic of Cuba. Under Cuba's new constitution, the U.S. retained the right to intervene in Cuban affairs and to supervise its finances and foreign relations. Under the Platt Amendment, the U.S. leased the Guantánamo Bay naval base from Cuba.",
                "cuba1902",
                new int[] { 4 },
                action: delegate ()
                {
                    var template = Constants.Constants.World.GetCountryById(4); // US

                    // The DateTime passed to the Country constructor is the same day this entry is
                    // scheduled for.
                    Implementations.Country newCountry = new Implementations.Country(201, new DateTime(1902, 5, 20));
                    newCountry.Name = "Cuba";

                    ulong populationAmount = 1758000;

                    // Removing the current Amount and then adding the target sets the population
                    // to exactly populationAmount, whatever the constructor started with. An
                    // initial 500 becomes 0 after Remove and 1,758,000 after Add.
                    newCountry.Population.Remove(newCountry.Population.Amount);
                    newCountry.Population.Add(populationAmount);

                    // Area and Flag are assigned before the template call, so
                    // CreateNewNationFromTemplate sees their final values when it reads
                    // newCountry.
                    newCountry.Territory.Area = 110860;
                    // The flag is generated from two colour strings and a row count of 5.
                    newCountry.Flag = RalraZo.Flags.RowFlagGenerator.GenerateAlternatingRowsFlag("#0072bd", "#ffffff", 5);

                    // Reset(true) runs before slot 15 is set to 1.0M, so these two lines leave the
                    // whole culture share in that one slot. The next two lines do the same for
                    // religion, giving slot 0 the full share.
                    newCountry.Population.CulturesRatio.Reset(true);
                    newCountry.Population.CulturesRatio.Percentages[15] = 1.0M;

                    newCountry.Population.ReligionsRatio.Reset(true);
                    newCountry.Population.ReligionsRatio.Percentages[0] = 1.0M;

                    // These three ratios are reset with true before the template call. They are
                    // touched again after the new nation has been added.
                    newCountry.Population.EmploymentRatio.Reset(true);
                    newCountry.Population.SocialClassRatio.Reset(true);
                    newCountry.Population.EducationRatio.Reset(true);

                    // Both the template and newCountry go into the call, and its return value is
                    // what gets added to World.Countries.
                    Constants.Constants.World.Countries.Add(RalraZo.Countries.CountryTools.CreateNewNationFromTemplate(template, newCountry));

                    // Runs after the template call and the Add, so these changes reach newCountry
                    // after CreateNewNationFromTemplate has already read it. Moving them above
                    // that call would change what the call sees. Employment slot 0 gets the full
                    // 1.0M share, and the other two ratios are reset again, this time with false.
                    newCountry.Population.EmploymentRatio.Percentages[0] = 1.0M;
                    newCountry.Population.SocialClassRatio.Reset(false);
                    newCountry.Population.EducationRatio.Reset(false);
                },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.WorldTensionAction(-1),
                });
            events.Add(cuba);

            GameEventArgs teddybear1903 = new GameEventArgs(400, EventType.Historical, new DateTime(1903, 2, 15), "The first teddy bear is invented",
                "The Teddy bear is developed simultaneously by toymakers in the U.S. and in Germany",
                "teddybear",
                new int[] { 4, 5 },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.WarLevelAction(-1,4),
                new Actions.InfamyAction(-1,4),
                new Actions.WarLevelAction(-1, 5),
                new Actions.InfamyAction(-1,5),});
            events.Add(teddybear1903);

            // Follows the same construction sequence as entry 300, with its own template, size,
            // area and flag. Named arguments let actions appear before action here without
            // changing anything.
            GameEventArgs panama = new GameEventArgs(401, EventType.SocialProtests, new DateTime(1903, 11, 18), "The Independence of Panama",
                "In a historic turn of events on November 3, 1903, Panama proclaimed its independence from Colombia, marking the birth of a new nation. The successful separation, fueled by aspirations for sovereignty and control over the vital Isthmus, promises a new era of growth and international significance for the Panamanian people.",
                "independenceevent",
                new int[] { 25 },
                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(-1),
                },
                action: delegate ()
                {
                    // The template is the country with id 25, which is also the only number in
                    // this entry's int array.
                    var template = Constants.Constants.World.GetCountryById(25);

                    Implementations.Country newCountry = new Implementations.Country(202, new DateTime(1903, 11, 18));
                    newCountry.Name = "Panamá";

                    ulong populationAmount = 300000;

                    // The same Remove-then-Add reset as entry 300, so any starting amount becomes
                    // exactly 300,000.
                    newCountry.Population.Remove(newCountry.Population.Amount);
                    newCountry.Population.Add(populationAmount);

                    newCountry.Territory.Area = 75417;
                    // Uses a different generator that takes four colour strings instead of two
                    // colours and a count.
                    newCountry.Flag = RalraZo.Flags.CustomFlagGenerator.GenerateTwoRowsTwoColumnsFlag("#072357", "#FFFFFF", "#FFFFFF", "#DA121A");

                    newCountry.Population.CulturesRatio.Reset(true);
                    newCountry.Population.CulturesRatio.Percentages[15] = 1.0M;

                    newCountry.Population.ReligionsRatio.Reset(true);
                    newCountry.Population.ReligionsRatio.Percentages[0] = 1.0M;

                    newCountry.Population.EmploymentRatio.Reset(true);
                    newCountry.Population.SocialClassRatio.Reset(true);
                    newCountry.Population.EducationRatio.Reset(true);

                    Constants.Constants.World.Countries.Add(RalraZo.Countries.CountryTools.CreateNewNationFromTemplate(template, newCountry));

                    // As in entry 300, these run after the Add and act on newCountry once the
                    // template call has read it.
                    newCountry.Population.EmploymentRatio.Percentages[0] = 1.0M;
                    newCountry.Population.SocialClassRatio.Reset(false);
                    newCountry.Population.EducationRatio.Reset(false);
                });
            events.Add(panama);

            // Changes an existing country instead of creating one. Both changes are made in the
            // delegate, while the actions list adds a single MoneyAction.
            GameEventArgs wright1903 = new GameEventArgs(402, EventType.Historical, new DateTime(1903, 12, 17), "Machine that flies",
                "Wright brothers accomplish first controlled heavier-than-air flight.",
                "wright1903",
                new int[] { 4 },
                action: delegate ()
                {
                    var united = Constants.Constants.World.GetCountryById(4);

                    united.Population.Move(2, RalraZo.Populations.Population.Attribute.Employment, 0, 4);
                    // Adds exactly one to the first entry of the Fighters amounts each time the
                    // delegate runs; running it twice adds two.
                    united.ArmedForces.Fighters.Amount[0]++;

                },
                actions: new List<RalraZo.Actions.EventAction> {
                new Actions.MoneyAction(1,4),});
            events.Add(wright1903);

            // The first entry with options. From here on most entries share one shape. Each
            // EventOption has an OptionAction, the first option is labelled (Historical), and the
            // action delegate repeats that option's effect only when the country concerned is not
            // PlayerType.Human. Editing a historical option usually means editing the matching
            // action body too. Here the two differ, because the action also sets both countries to
            // Interventionist.
            GameEventArgs ferdinand1914 = new GameEventArgs(1500, EventType.Historical, new DateTime(1914, 6, 28), "Assassination of Archduke Franz Ferdinand",
                "Assassination of Archduke Franz Ferdinand, heir to the Austro-Hungarian throne, who was killed in Sarajevo along with his wife Sophie, Duchess of Hohenberg by Gavrilo Princip, a Bosnian Serb",
                "ferdinand",
                new int[] { 6 },
                options: new List<EventOption> {
                new EventOption{ Description = "Seek German support (Historical)",
                OptionAction = delegate()
                {
                    // Every HistoricalWorld cast in this file uses as, so
                    // Constants.Constants.World must be a HistoricalWorld when a delegate runs.
                    // Otherwise the cast yields null and the next member access throws
                    // NullReferenceException.
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    // Queues 6 as an attacker and 34 as a defender without starting a war. Nothing
                    // in this option calls GenerateWorldWar; later entries such as 1506 do.
                    world.WorldWarAttackers.Add(6);
                    world.WorldWarDefenders.Add(34);
                }},

                new EventOption{ Description = "War now!",
                OptionAction = delegate()
                {
                    var austria = Constants.Constants.World.GetCountryById(6);
                    var serbia = Constants.Constants.World.GetCountryById(34);
                    // Starts a regional war at once instead of queueing. Country 6 is on one side
                    // and 34 plus 3 are on the other, and austria.Money then drops by 2. Because
                    // the war is Regional, the later world-war checks do not pick it up.
                    Constants.Constants.World.GenerateWar(new List<RalraZo.Countries.ICountry>() { austria }, new List<RalraZo.Countries.ICountry>() { serbia, Constants.Constants.World.GetCountryById(3) }, WarType.Regional);
                    austria.Money -= 2;
                }
            }},

                action: delegate ()
                {
                    var austria = Constants.Constants.World.GetCountryById(6);
                    var serbia = Constants.Constants.World.GetCountryById(34);

                    austria.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                    serbia.Policies.ForeignPolicy = ForeignPolicy.Interventionist;

                    // The policy changes above apply for any player type. Only the queueing inside
                    // this block depends on country 6 not being human.
                    if (austria.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Add(6); /* "Austria-Hungary" */
                        world.WorldWarDefenders.Add(34); /* "Kingdom of Serbia" */
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(ferdinand1914);

            // Concerns country 5 alone. Its historical option raises infamy and war level and sets
            // Interventionist, and the alternative lowers both and takes 5 out of the attacker
            // queue.
            GameEventArgs geraussupport1914 = new GameEventArgs(1501, EventType.Historical, new DateTime(1914, 7, 5), "Austria-Hungary seeks German support",
                "Austria-Hungary seeks German support for a war against Serbia in case of Russian military intervention. German Empire gives assurances of support",
                "geraussupport",
                new int[] { 5 },
                options: new List<EventOption> {
                new EventOption{ Description = "Give our support (Historical)",
                    OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    // Capped at 100: infamy 99 gives min(100, 100) = 100, and 100 stays 100. War
                    // level is capped the same way on the next line.
                    germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                    germany.WarLevel = Math.Min(germany.WarLevel + 1, 100);
                    germany.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                } },
                new EventOption{ Description = "No support",
                OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    // Floored at 0: infamy 0 gives max(-1, 0) = 0. Choosing this option twice
                    // lowers a value of 1 to 0 and then leaves it there.
                    germany.Infamy = Math.Max(germany.Infamy - 1, 0);
                    germany.WarLevel = Math.Max(germany.WarLevel - 1, 0);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    // Takes 5 out of the attacker queue. Later options in entries 1507, 1509,
                    // 1513, 1514 and 1517 can still add it back.
                    world.WorldWarAttackers.Remove(5);
                    germany.Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                } }
            },

                action: delegate ()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);

                    // The same three changes as the historical option, made only when country 5 is
                    // not human.
                    if (germany.PlayerType != PlayerType.Human)
                    {
                        germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                        germany.WarLevel = Math.Min(germany.WarLevel + 1, 100);
                        germany.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(geraussupport1914);

            // Offers three options for country 34. The first two both queue 34 as a defender, and
            // only the first also lowers its infamy. The third takes 34 out of that queue instead.
            GameEventArgs ultimatum1914 = new GameEventArgs(1502, EventType.Historical, new DateTime(1914, 7, 23), "Ultimatum",
                "Austria-Hungary sends an ultimatum to Kingdom of Serbia.\nKingdom of Serbia responds that night, agreeing to most but not all terms of the ultimatum.\nThe Serbian response is seen as satisfactory by the Kaiser, but German diplomats do not pressure Austria to make peace",
                "ultimatum1914",
                new int[] { 34 },
                options: new List<EventOption> {
                new EventOption{ Description = "Agree to most terms (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarDefenders.Add(34);

                    var serbia = Constants.Constants.World.GetCountryById(34);
                    // Infamy falls by 1, floored at 0, only in this option and in the non-human
                    // action below.
                    serbia.Infamy = Math.Max(serbia.Infamy - 1, 0);
                } },
                new EventOption{ Description = "Reject the terms",
                OptionAction = delegate()
                {
                    // Queues 34 as a defender just as the historical option does, but leaves
                    // infamy unchanged.
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarDefenders.Add(34);

                } },
                new EventOption{ Description = "Accept the terms",
                OptionAction = delegate()
                {
                    // Acceptance costs Austria 10 infamy and takes 2 from Serbia. It also removes
                    // 34 from the defender list.
                    var serbia = Constants.Constants.World.GetCountryById(34);
                    serbia.Infamy = Math.Max(serbia.Infamy - 2, 0);

                    var austria = Constants.Constants.World.GetCountryById(6);
                    austria.Infamy += 10;
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarDefenders.Remove(34);
                } }
            },

                action: delegate ()
                {
                    // Country 6's policy is set for any player type. The guard below checks
                    // country 34, not 6, so the queueing and infamy change depend on 34 not being
                    // human.
                    var austria = Constants.Constants.World.GetCountryById(6);
                    var serbia = Constants.Constants.World.GetCountryById(34);
                    austria.Policies.ForeignPolicy = ForeignPolicy.Interventionist;

                    if (serbia.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarDefenders.Add(34);
                        serbia.Infamy = Math.Max(serbia.Infamy - 1, 0);
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(ultimatum1914);

            // The mobilization entries 1503, 1504, 1505, 1510 and 1516 share one formula. A fixed
            // head count divided by the country's population gives a fraction. That fraction is
            // capped at the country's current employment slot 0 and passed to EmploymentRatio.Move
            // with slots 0 and 2.
            GameEventArgs serbiaMobilizes1914 = new GameEventArgs(1503, EventType.Historical, new DateTime(1914, 7, 24), "Serbia mobilizes",
                "Kingdom of Serbia mobilizes, expecting Austria to declare war after the refusal of the ultimatum.",
                "serbia1914",
                new int[] { 34 },
                options: new List<EventOption> {
                new EventOption{ Description = "Mobilize (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarDefenders.Add(34);
                    var serbia = Constants.Constants.World.GetCountryById(34);
                    // Worked example: with a population of 4,500,000, 450000 / 4500000 = 0.1. If
                    // employment slot 0 holds 0.06, Math.Min picks 0.06, so the request never
                    // exceeds that slot's current share. A population below 450,000 gives a
                    // fraction above 1, which the cap then reduces. A population of 0 makes the
                    // decimal division throw DivideByZeroException.
                    decimal serbiaMobilization = Math.Min(450000.0M / serbia.Population.Amount, serbia.Population.EmploymentRatio.Percentages[0]);
                    serbia.Population.EmploymentRatio.Move(0, 2, serbiaMobilization);
                    // Raising infamy is part of choosing to mobilize; the alternative option
                    // lowers it by 1 instead.
                    serbia.Infamy = Math.Min(serbia.Infamy + 1, 100);
                } },
                new EventOption{ Description = "Not needed",
                OptionAction = delegate()
                {
                    var serbia = Constants.Constants.World.GetCountryById(34);
                    serbia.Infamy = Math.Max(serbia.Infamy - 1, 0);

                } },
            },

                action: delegate ()
                {
                    var serbia = Constants.Constants.World.GetCountryById(34);

                    // Repeats the historical option for a non-human country 34. The head count and
                    // cap are written a second time, so a change to one copy should be made to
                    // both.
                    if (serbia.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarDefenders.Add(34);

                        decimal serbiaMobilization = Math.Min(450000.0M / serbia.Population.Amount, serbia.Population.EmploymentRatio.Percentages[0]);
                        serbia.Population.EmploymentRatio.Move(0, 2, serbiaMobilization);
                        serbia.Infamy = Math.Min(serbia.Infamy + 1, 100);
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(serbiaMobilizes1914);

            // Repeats entry 1503's shape for country 6, using the attacker queue instead of the
            // defender queue and reusing the same image key.
            GameEventArgs austriaMobilizes1914 = new GameEventArgs(1504, EventType.Historical, new DateTime(1914, 7, 25), "Austria-Hungary mobilizes",
                "Austria-Hungary mobilizes",
                "serbia1914",
                new int[] { 6 },
                options: new List<EventOption> {
                new EventOption{ Description = "Mobilize (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Add(6);
                    var austria = Constants.Constants.World.GetCountryById(6);
                    // Example: 3,350,000 / 50,000,000 = 0.067, which is used unless employment
                    // slot 0 currently holds less.
                    decimal austriaHungaryMobilization = Math.Min(3350000.0M / austria.Population.Amount, austria.Population.EmploymentRatio.Percentages[0]);
                    austria.Population.EmploymentRatio.Move(0, 2, austriaHungaryMobilization);
                    austria.Infamy = Math.Min(austria.Infamy + 1, 100);
                } },

                new EventOption{ Description = "Not needed",
                OptionAction = delegate()
                {
                    var austria = Constants.Constants.World.GetCountryById(6);
                    austria.Infamy = Math.Max(austria.Infamy - 1, 0);
                } },
            },

                action: delegate ()
                {
                    var austria = Constants.Constants.World.GetCountryById(6);

                    if (austria.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Add(6);

                        decimal austriaHungaryMobilization = Math.Min(3350000.0M / austria.Population.Amount, austria.Population.EmploymentRatio.Percentages[0]);
                        austria.Population.EmploymentRatio.Move(0, 2, austriaHungaryMobilization);
                        austria.Infamy = Math.Min(austria.Infamy + 1, 100);
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(austriaMobilizes1914);

            // Repeats entry 1503's shape for country 3, which is queued as a defender.
            GameEventArgs russiaMobilizes1914 = new GameEventArgs(1505, EventType.Historical, new DateTime(1914, 7, 31), "Russia mobilizes",
                "Russia mobilizes",
                "serbia1914",
                new int[] { 3 },
                options: new List<EventOption> {
                new EventOption{ Description = "Mobilize (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarDefenders.Add(3);
                    var russia = Constants.Constants.World.GetCountryById(3);
                    // Example: 5,300,000 / 170,000,000 ≈ 0.0312, again capped by employment slot
                    // 0.
                    decimal russiaMobilization = Math.Min(5300000.0M / russia.Population.Amount, russia.Population.EmploymentRatio.Percentages[0]);
                    russia.Population.EmploymentRatio.Move(0, 2, russiaMobilization);
                    russia.Infamy = Math.Min(russia.Infamy + 1, 100);
                } },
                new EventOption{ Description = "Not needed",
                OptionAction = delegate()
                {
                    var russia = Constants.Constants.World.GetCountryById(3);
                    russia.Infamy = Math.Max(russia.Infamy - 1, 0);

                } },
            },

                action: delegate ()
                {
                    var russia = Constants.Constants.World.GetCountryById(3);

                    if (russia.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarDefenders.Add(3);

                        decimal russiaMobilization = Math.Min(5300000.0M / russia.Population.Amount, russia.Population.EmploymentRatio.Percentages[0]);
                        russia.Population.EmploymentRatio.Move(0, 2, russiaMobilization);
                        russia.Infamy = Math.Min(russia.Infamy + 1, 100);
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(russiaMobilizes1914);

            // Scheduled before 1505 but added after it. GetHistoricalEvents matches by day only,
            // so list position only orders entries that share a day. Like several later entries it
            // passes actions: null and puts all of its effect in the delegate and options.
            GameEventArgs toMyPeoples1914 = new GameEventArgs(1506, EventType.War, new DateTime(1914, 7, 28), "\"To my peoples!\"",
                "Austria-Hungary declares war on Serbia",
                "serbia1914",
                new int[] { 6 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare war (Historical)",
                    OptionAction = delegate()
                {
                    Constants.Constants.World.GetCountryById(6).Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Add(6);
                    world.WorldWarDefenders.Add(34);
                    // Both ids are queued before this call, so GenerateWorldWar runs with 6 and 34
                    // already in the queues.
                    world.GenerateWorldWar();
                } },
                new EventOption{ Description = "Not yet",
                OptionAction = delegate()
                {
                    // Declining sets Unaligned and lowers infamy by 1, floored at 0. No queue is
                    // touched and no war is started.
                    var austria = Constants.Constants.World.GetCountryById(6);
                    austria.Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                    austria.Infamy = Math.Max(austria.Infamy - 1, 0);
                } },
            },

                action: delegate ()
                {
                    var austria = Constants.Constants.World.GetCountryById(6);

                    // Only for a non-human country 6: the full historical sequence, ending in
                    // GenerateWorldWar.
                    if (austria.PlayerType != PlayerType.Human)
                    {
                        austria.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Add(6);
                        world.WorldWarDefenders.Add(34);
                        world.GenerateWorldWar();
                    }
                },
                actions: null);
            events.Add(toMyPeoples1914);

            // Queues 5 as an attacker and 3 as a defender but starts no war. It shares its day
            // with 1509, which comes back after it.
            GameEventArgs germanUltimatum1914 = new GameEventArgs(1507, EventType.Historical, new DateTime(1914, 7, 30), "Germany sends Russia an ultimatum",
                "Germany sends Russia an ultimatum",
                "serbia1914",
                new int[] { 5 },
                options: new List<EventOption> {
                new EventOption{ Description = "Send ultimatum (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Add(5);
                    world.WorldWarDefenders.Add(3);
                    var germany = Constants.Constants.World.GetCountryById(5);
                    // The larger step of 10 is still capped: infamy 95 gives min(105, 100) = 100.
                    germany.Infamy = Math.Min(germany.Infamy + 10, 100);
                    germany.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                } },

                new EventOption{ Description = "Not needed",
                OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    germany.Infamy = Math.Max(germany.Infamy - 1, 0);

                } },
            },

                action: delegate ()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);

                    if (germany.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Add(5);
                        world.WorldWarDefenders.Add(3);
                        germany.Infamy = Math.Min(germany.Infamy + 10, 100);
                        germany.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(germanUltimatum1914);

            // Two opposite choices for country 19: neutrality, which lowers infamy, or joining the
            // attacker queue, which raises infamy by 10, capped at 100.
            GameEventArgs sweden1914 = new GameEventArgs(1508, EventType.Historical, new DateTime(1914, 7, 31), "Sweden announces neutrality",
                "Despite strong pro-German sentiment both in the Swedish nobility and in Swedish political circles, Sweden did not enter the war on the German side. Instead, Sweden retained armed neutrality and continued to trade with both the Entente Powers and the Central Powers.",
                "serbia1914",
                new int[] { 19 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare neutrality (Historical)",
                    OptionAction = delegate()
                {
                    var sweden = Constants.Constants.World.GetCountryById(19 );
                    sweden.Infamy = Math.Max(sweden.Infamy - 1, 0);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    // Removing from both queues leaves 19 queued on neither side, whichever side,
                    // if any, it was queued on before.
                    world.WorldWarAttackers.Remove(19);
                    world.WorldWarDefenders.Remove(19);
                    sweden.Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                } },
                 new EventOption{ Description = "Support the Germans",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Add(19 );
                    var sweden = Constants.Constants.World.GetCountryById(19);
                    sweden.Infamy = Math.Min(sweden.Infamy + 10, 100);
                    sweden.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                } },

            },

                action: delegate ()
                {
                    var sweden = Constants.Constants.World.GetCountryById(19);

                    if (sweden.PlayerType != PlayerType.Human)
                    {
                        sweden.Infamy = Math.Max(sweden.Infamy - 1, 0);
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Remove(19);
                        world.WorldWarDefenders.Remove(19);
                        sweden.Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                    }
                },
                actions: null);
            events.Add(sweden1914);

            // Introduces the join-or-generate pattern also used by 1513, 1514 and 1517. If an
            // active WarType.World war exists, the two countries join it unless already in it.
            // Otherwise their ids are queued and GenerateWorldWar starts one. The option therefore
            // works whether or not 1506 has already started the war.
            GameEventArgs germanyWarOnRussia1914 = new GameEventArgs(1509, EventType.War, new DateTime(1914, 7, 30), "Germany declares war on Russia and mobilizes",
                "Germany declares war on Russia and mobilizes",
                "serbia1914",
                new int[] { 5 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare war and mobilize (Historical)",
                    OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    // Example: 3,800,000 / 65,000,000 ≈ 0.0585, capped by employment slot 0. The
                    // mobilization happens before the war branch on both paths.
                    var germanyMobilization = Math.Min(3800000.0M / germany.Population.Amount, germany.Population.EmploymentRatio.Percentages[0]);
                    germany.Population.EmploymentRatio.Move(0, 2, germanyMobilization);
                    germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    // Any and the Where below use the same predicate, so FirstOrDefault cannot
                    // return null inside this branch. If several active world wars exist, only the
                    // first in world.Wars is used.
                    if (world.Wars.Any( w => w.Type == WarType.World && w.IsActive))
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                        // The IsInWar guard keeps a country already in this war from joining it
                        // again. The bool given to JoinWar is true for the country the else branch
                        // queues as an attacker and false for the one it queues as a defender.
                        if (!war.IsInWar(germany))
                        {
                            war.JoinWar(germany, true);
                        }

                        var russia = Constants.Constants.World.GetCountryById(3);
                        if (!war.IsInWar(russia))
                        {
                            war.JoinWar(russia, false);
                        }
                    }

                    else
                    {
                        // With no active world war, the queue entries are made before
                        // GenerateWorldWar so the new war starts with them.
                        world.WorldWarAttackers.Add(5);
                        world.WorldWarDefenders.Add(3);
                        world.GenerateWorldWar();
                    }
                } },

                new EventOption{ Description = "Not needed",
                OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    germany.Infamy = Math.Max(germany.Infamy - 1, 0);

                } },
            },

                action: delegate ()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);

                    // The non-human copy of the historical option, including the mobilization and
                    // both war branches.
                    if (germany.PlayerType != PlayerType.Human)
                    {
                        var germanyMobilization = Math.Min(3800000.0M / germany.Population.Amount, germany.Population.EmploymentRatio.Percentages[0]);
                        germany.Population.EmploymentRatio.Move(0, 2, germanyMobilization);
                        germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                            if (!war.IsInWar(germany))
                            {
                                war.JoinWar(germany, true);
                            }

                            var russia = Constants.Constants.World.GetCountryById(3);
                            if (!war.IsInWar(russia))
                            {
                                war.JoinWar(russia, false);
                            }
                        }

                        else
                        {
                            world.WorldWarAttackers.Add(5);
                            world.WorldWarDefenders.Add(3);
                            world.GenerateWorldWar();
                        }
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(germanyWarOnRussia1914);

            // Country 9 is queued as a defender and mobilized by the shared formula. The
            // alternative only lowers infamy, floored at 0.
            GameEventArgs franceMobilizes1914 = new GameEventArgs(1510, EventType.Historical, new DateTime(1914, 8, 1), "France mobilizes",
                "France mobilizes",
                "serbia1914",
                new int[] { 9 },
                options: new List<EventOption> {
                new EventOption{ Description = "Mobilize (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarDefenders.Add(9);
                    var france = Constants.Constants.World.GetCountryById(9);
                    // Example: 3,600,000 / 40,000,000 = 0.09, capped by employment slot 0.
                    var franceMobilization = Math.Min(3600000.0M / france.Population.Amount, france.Population.EmploymentRatio.Percentages[0]);
                    france.Population.EmploymentRatio.Move(0, 2, franceMobilization);
                    france.Infamy = Math.Min(france.Infamy + 1, 100);
                } },
                new EventOption{ Description = "Not needed",
                OptionAction = delegate()
                {
                    var france = Constants.Constants.World.GetCountryById(9);
                    france.Infamy = Math.Max(france.Infamy - 1, 0);

                } },
            },

                action: delegate ()
                {
                    var france = Constants.Constants.World.GetCountryById(9);

                    if (france.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarDefenders.Add(9);
                        var franceMobilization = Math.Min(3600000.0M / france.Population.Amount, france.Population.EmploymentRatio.Percentages[0]);
                        france.Population.EmploymentRatio.Move(0, 2, franceMobilization);
                        france.Infamy = Math.Min(france.Infamy + 1, 100);
                    }
                },

                actions: new List<RalraZo.Actions.EventAction> {
                    new Actions.WorldTensionAction(1),
                });
            events.Add(franceMobilizes1914);

            // The second option has an empty body, so choosing it leaves country 10 unchanged.
            // Only the historical option and the non-human action lower infamy, set Unaligned and
            // clear 10 from both queues.
            GameEventArgs italyNeutrality1914 = new GameEventArgs(1511, EventType.Historical, new DateTime(1914, 8, 3), "Italy declares its neutrality",
                "On 3 August 1914 Italy declared its neutrality with the support of most of the population. However, the prospect of joining the war on the other side was soon raised, and both the Entente and the Central Powers began to court the Italian government in hope of securing its allegiance.",
                "serbia1914",
                new int[] { 10 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare neutrality (Historical)",
                    OptionAction = delegate()
                {
                    var italy = Constants.Constants.World.GetCountryById(10);
                    italy.Infamy = Math.Max(italy.Infamy - 1, 0);
                    italy.Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Remove(10);
                    world.WorldWarDefenders.Remove(10);
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var italy = Constants.Constants.World.GetCountryById(10);

                    if (italy.PlayerType != PlayerType.Human)
                    {
                        italy.Infamy = Math.Max(italy.Infamy - 1, 0);
                        italy.Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Remove(10);
                        world.WorldWarDefenders.Remove(10);
                    }
                },
                actions: null);
            events.Add(italyNeutrality1914);

            // Queues 11 as an attacker and raises its infamy by 10, capped at 100. Entry 1521 adds
            // 11 to the same queue as well.
            GameEventArgs germanOttomanAlliance1914 = new GameEventArgs(1512, EventType.Historical, new DateTime(1914, 8, 1), "German–Ottoman alliance",
                "German Empire and the Ottoman Empire sign a secret alliance treaty.",
                "serbia1914",
                new int[] { 11 },
                options: new List<EventOption> {
                new EventOption{ Description = "Sign the treaty (Historical)",
                    OptionAction = delegate()
                {
                    var turkey = Constants.Constants.World.GetCountryById(11);
                    turkey.Infamy = Math.Min(turkey.Infamy + 10, 100);
                    turkey.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                    (Constants.Constants.World as HistoricalWorld).WorldWarAttackers.Add(11);
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var turkey = Constants.Constants.World.GetCountryById(11);

                    if (turkey.PlayerType != PlayerType.Human)
                    {
                        turkey.Infamy = Math.Min(turkey.Infamy + 10, 100);
                        turkey.Policies.ForeignPolicy = ForeignPolicy.Interventionist;
                        (Constants.Constants.World as HistoricalWorld).WorldWarAttackers.Add(11);
                    }
                },
                actions: null);
            events.Add(germanOttomanAlliance1914);

            // The join-or-generate pattern from 1509, with 49 on the defending side. Apart from
            // the war, only infamy changes.
            GameEventArgs luxembourgInvaded1914 = new GameEventArgs(1513, EventType.Historical, new DateTime(1914, 8, 2), "Germany invades Luxembourg",
                "Germany invades Luxembourg",
                "serbia1914",
                new int[] { 5 },
                options: new List<EventOption> {
                new EventOption{ Description = "Invade! (Historical)",
                    OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                        // Fetched inside this branch because only this path needs the country
                        // object; the else branch queues the bare id.
                        var luxembourg = Constants.Constants.World.GetCountryById(49);
                        if (!war.IsInWar(germany))
                        {
                            war.JoinWar(germany, true);
                        }

                        if (!war.IsInWar(luxembourg))
                        {
                            war.JoinWar(luxembourg, false);
                        }
                    }

                    else
                    {
                        world.WorldWarAttackers.Add(5);
                        world.WorldWarDefenders.Add(49);
                        world.GenerateWorldWar();
                    }
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);

                    if (germany.PlayerType != PlayerType.Human)
                    {
                        germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                            var luxembourg = Constants.Constants.World.GetCountryById(49);
                            if (!war.IsInWar(germany))
                            {
                                war.JoinWar(germany, true);
                            }

                            if (!war.IsInWar(luxembourg))
                            {
                                war.JoinWar(luxembourg, false);
                            }
                        }

                        else
                        {
                            world.WorldWarAttackers.Add(5);
                            world.WorldWarDefenders.Add(49);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(luxembourgInvaded1914);

            // The join-or-generate pattern with 9 on the defending side. It is typed Historical
            // even though it joins or starts the world war.
            GameEventArgs germanyWarOnFrance1914 = new GameEventArgs(1514, EventType.Historical, new DateTime(1914, 8, 3), "Germany declares war on France",
                "Germany declares war on France",
                "serbia1914",
                new int[] { 5 },
                options: new List<EventOption> {
                new EventOption{ Description = "War! (Historical)",
                    OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                        var france = Constants.Constants.World.GetCountryById(9);
                        if (!war.IsInWar(germany))
                        {
                            war.JoinWar(germany, true);
                        }

                        if (!war.IsInWar(france))
                        {
                            war.JoinWar(france, false);
                        }
                    }

                    else
                    {
                        world.WorldWarAttackers.Add(5);
                        world.WorldWarDefenders.Add(9);
                        world.GenerateWorldWar();
                    }
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);

                    if (germany.PlayerType != PlayerType.Human)
                    {
                        germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                            var france = Constants.Constants.World.GetCountryById(9);
                            if (!war.IsInWar(germany))
                            {
                                war.JoinWar(germany, true);
                            }

                            if (!war.IsInWar(france))
                            {
                                war.JoinWar(france, false);
                            }
                        }

                        else
                        {
                            world.WorldWarAttackers.Add(5);
                            world.WorldWarDefenders.Add(9);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(germanyWarOnFrance1914);

            // The historical choice queues 20 as a defender and the alternative queues it as an
            // attacker. Neither starts a war, and the non-human path always takes the defender
            // route.
            GameEventArgs belgiumDenies1914 = new GameEventArgs(1515, EventType.Historical, new DateTime(1914, 8, 3), "Belgium denies permission for German forces to pass through to the French border",
                "Belgium denies permission for German forces to pass through to the French border",
                "serbia1914",
                new int[] { 20 },
                options: new List<EventOption> {
                new EventOption{ Description = "Deny (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarDefenders.Add(20);
                } },
                new EventOption{ Description = "Allow",
                OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Add(20);

                } },
            },

                action: delegate ()
                {
                    var belgium = Constants.Constants.World.GetCountryById(20);

                    if (belgium.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarDefenders.Add(20);
                    }
                },
                actions: null);
            events.Add(belgiumDenies1914);

            // Neutrality here means setting Unaligned, taking 31 out of both queues and mobilizing
            // with the shared formula. The alternative option does nothing.
            GameEventArgs swissPrepare1914 = new GameEventArgs(1516, EventType.Historical, new DateTime(1914, 8, 3), "The Swiss prepare",
                "Switzerland declares its neutrality and mobilises for defence purposes.",
                "serbia1914",
                new int[] { 31 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare neutrality and mobilize (Historical)",
                    OptionAction = delegate()
                {
                    var switzerland = Constants.Constants.World.GetCountryById(31);
                    switzerland.Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Remove(31);
                    world.WorldWarDefenders.Remove(31);
                    // Example: 220,000 / 3,800,000 ≈ 0.0579. A population under 220,000 would push
                    // the fraction above 1, which the employment cap then reduces.
                    var switzerlandMobilization = Math.Min(220000.0M / switzerland.Population.Amount, switzerland.Population.EmploymentRatio.Percentages[0]);
                    switzerland.Population.EmploymentRatio.Move(0, 2, switzerlandMobilization);
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var switzerland = Constants.Constants.World.GetCountryById(31);

                    if (switzerland.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Remove(31);
                        world.WorldWarDefenders.Remove(31);
                        var switzerlandMobilization = Math.Min(220000.0M / switzerland.Population.Amount, switzerland.Population.EmploymentRatio.Percentages[0]);
                        switzerland.Population.EmploymentRatio.Move(0, 2, switzerlandMobilization);
                    }
                },
                actions: null);
            events.Add(swissPrepare1914);

            // The join-or-generate pattern with 20 on the defending side. It shares its day with
            // 1518 and 1519, and those come back after it.
            GameEventArgs belgiumInvaded1914 = new GameEventArgs(1517, EventType.Historical, new DateTime(1914, 8, 4), "Germany invades Belgium",
                "Germany invades Belgium to outflank the French army",
                "serbia1914",
                new int[] { 5 },
                options: new List<EventOption> {
                new EventOption{ Description = "Belgium will fall (Historical)",
                    OptionAction = delegate()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);
                    germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                        var belgium = Constants.Constants.World.GetCountryById(20);
                        if (!war.IsInWar(germany))
                        {
                            war.JoinWar(germany, true);
                        }

                        if (!war.IsInWar(belgium))
                        {
                            war.JoinWar(belgium, false);
                        }
                    }

                    else
                    {
                        world.WorldWarAttackers.Add(5);
                        world.WorldWarDefenders.Add(20);
                        world.GenerateWorldWar();
                    }
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var germany = Constants.Constants.World.GetCountryById(5);

                    if (germany.PlayerType != PlayerType.Human)
                    {
                        germany.Infamy = Math.Min(germany.Infamy + 1, 100);
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                            var belgium = Constants.Constants.World.GetCountryById(20);
                            if (!war.IsInWar(germany))
                            {
                                war.JoinWar(germany, true);
                            }

                            if (!war.IsInWar(belgium))
                            {
                                war.JoinWar(belgium, false);
                            }
                        }

                        else
                        {
                            world.WorldWarAttackers.Add(5);
                            world.WorldWarDefenders.Add(20);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(belgiumInvaded1914);

            // Involves one country only. Country 2 joins the first active world war on the
            // defending side, the false flag. With no active world war it is queued as a defender
            // and GenerateWorldWar is called.
            GameEventArgs britainJoins1914 = new GameEventArgs(1518, EventType.Historical, new DateTime(1914, 8, 4), "Britain Joins the war",
                "Britain protests against the violation of Belgian neutrality, guaranteed by the Treaty of London of 1839. The German Chancellor replies that the treaty is just a chiffon de papier (a scrap of paper). The United Kingdom declares war on Germany, automatically including all dominions, colonies, etc. of the British Empire including Canada, Australia, and British India.",
                "serbia1914",
                new int[] { 2 },
                options: new List<EventOption> {
                new EventOption{ Description = "Join war (Historical)",
                    OptionAction = delegate()
                {
                    var uk = Constants.Constants.World.GetCountryById(2);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                        war.JoinWar(uk, false);
                    }

                    else
                    {
                        world.WorldWarDefenders.Add(2);
                        world.GenerateWorldWar();
                    }
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var uk = Constants.Constants.World.GetCountryById(2);

                    if (uk.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                            war.JoinWar(uk, false);
                        }

                        else
                        {
                            world.WorldWarDefenders.Add(2);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(britainJoins1914);

            GameEventArgs usNeutrality1914 = new GameEventArgs(1519, EventType.Historical, new DateTime(1914, 8, 4), "United States declares neutrality",
                "United States declares neutrality",
                "serbia1914",
                new int[] { 4 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare neutrality (Historical)",
                    OptionAction = delegate()
                {
                    // Sets Unaligned and takes 4 out of both queues, so a later GenerateWorldWar
                    // call has no queue entry for 4.
                    Constants.Constants.World.GetCountryById(4).Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Remove(4);
                    world.WorldWarDefenders.Remove(4);
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var usa = Constants.Constants.World.GetCountryById(4);

                    if (usa.PlayerType != PlayerType.Human)
                    {
                        Constants.Constants.World.GetCountryById(4).Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Remove(4);
                        world.WorldWarDefenders.Remove(4);
                    }
                },
                actions: null);
            events.Add(usNeutrality1914);

            // The same single-country join-or-generate shape as 1518, with country 48 joining or
            // queued on the defending side.
            GameEventArgs montenegroJoins1914 = new GameEventArgs(1520, EventType.Historical, new DateTime(1914, 8, 5), "Montenegro Joins the war",
                "Montenegro declares war on Austria-Hungary",
                "serbia1914",
                new int[] { 48 },
                options: new List<EventOption> {
                new EventOption{ Description = "Join war (Historical)",
                    OptionAction = delegate()
                {
                    var montenegro = Constants.Constants.World.GetCountryById(48);
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                        war.JoinWar(montenegro, false );
                    }

                    else
                    {
                        world.WorldWarDefenders.Add(48);
                        world.GenerateWorldWar();
                    }
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },

                action: delegate ()
                {
                    var montenegro = Constants.Constants.World.GetCountryById(48);

                    if (montenegro.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        if (world.Wars.Any(w => w.Type == WarType.World && w.IsActive))
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();
                            war.JoinWar(montenegro, false);
                        }

                        else
                        {
                            world.WorldWarDefenders.Add(48);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(montenegroJoins1914);

            // Affects two countries. Country 11 is queued as an attacker with infamy raised by 1,
            // capped at 100. The country with id 3 loses 1 money and gains 1 war level.
            GameEventArgs dardanellesClosed1914 = new GameEventArgs(1521, EventType.Historical, new DateTime(1914, 8, 5), "The Ottoman Empire closes the Dardanelles",
                "This will disrupt allied supply routes, strengthen the Central Powers and cause economic strain on Russia",
                "serbia1914",
                new int[] { 11 },
                options: new List<EventOption> {
                new EventOption{ Description = "Close it (Historical)",
                    OptionAction = delegate()
                {
                    (Constants.Constants.World as HistoricalWorld).WorldWarAttackers.Add(11);
                    var turkey = Constants.Constants.World.GetCountryById(11);
                    turkey.Infamy = Math.Min(turkey.Infamy + 1, 100);
                    turkey.Policies.ForeignPolicy = ForeignPolicy.Interventionist;

                    var russia = Constants.Constants.World.GetCountryById(3);
                    russia.Money -= 1;
                    russia.WarLevel += 1;
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },
                action: delegate ()
                {
                    var turkey = Constants.Constants.World.GetCountryById(11);

                    if (turkey.PlayerType != PlayerType.Human)
                    {
                        (Constants.Constants.World as HistoricalWorld).WorldWarAttackers.Add(11);
                        turkey.Infamy = Math.Min(turkey.Infamy + 1, 100);
                        var russia = Constants.Constants.World.GetCountryById(3);
                        russia.Money -= 1;
                        russia.WarLevel += 1;
                    }
                },
                actions: null);
            events.Add(dardanellesClosed1914);

            // Checks membership by scanning the war's Attackers and Defenders for a CountryId
            // instead of calling IsInWar. A country already listed on either side is skipped, so
            // it is never added to the opposite side.
            GameEventArgs austriaWarOnRussia1914 = new GameEventArgs(1522, EventType.War, new DateTime(1914, 8, 6), "Austria-Hungary declares war on Russia",
                "Austria-Hungary declares war on Russia",
                "serbia1914",
                new int[] { 6 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare war (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);

                    // True whenever any active world war exists.
                    var worldWarOngoing = world.Wars.Any(w => w.Type == WarType.World && w.IsActive);
                    var austria = Constants.Constants.World.GetCountryById(6);
                    var russia = Constants.Constants.World.GetCountryById(3);

                    if (worldWarOngoing)
                    {
                        // Cannot be null here, since worldWarOngoing was computed with the same
                        // predicate just above.
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();

                        // Both nested checks must pass, meaning 6 is on neither side, before it
                        // joins with true, the attacker flag.
                        if (!war.Attackers.Any(x => x.CountryId == 6))
                        {
                            if (!war.Defenders.Any(x => x.CountryId == 6))
                            {
                                war.JoinWar(austria, true);
                            }
                        }

                        if (!war.Attackers.Any(x => x.CountryId == 3))
                        {
                            if (!war.Defenders.Any(x => x.CountryId == 3))
                            {
                                war.JoinWar(russia, false);
                            }
                        }
                    }

                    else
                    {
                        // The same ids are queued in the same roles the join branch would use, 6
                        // as attacker and 3 as defender, before GenerateWorldWar runs.
                        world.WorldWarAttackers.Add(6);
                        world.WorldWarDefenders.Add(3);
                        world.GenerateWorldWar();
                    }


                } },
                new EventOption{ Description = "Not necessary",
                OptionAction = delegate()
                {
                } },
            },
                action: delegate ()
                {
                    var austria = Constants.Constants.World.GetCountryById(6);

                    if (austria.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);

                        var worldWarOngoing = world.Wars.Any(w => w.Type == WarType.World && w.IsActive);
                        var russia = Constants.Constants.World.GetCountryById(3);

                        if (worldWarOngoing)
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();

                            if (!war.Attackers.Any(x => x.CountryId == 6))
                            {
                                if (!war.Defenders.Any(x => x.CountryId == 6))
                                {
                                    war.JoinWar(austria, true);
                                }
                            }

                            if (!war.Attackers.Any(x => x.CountryId == 3))
                            {
                                if (!war.Defenders.Any(x => x.CountryId == 3))
                                {
                                    war.JoinWar(russia, false);
                                }
                            }
                        }

                        else
                        {
                            world.WorldWarAttackers.Add(6);
                            world.WorldWarDefenders.Add(3);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(austriaWarOnRussia1914);

            // Serbia is passed false and Germany true: Serbia stays with the defenders and Germany
            // with the attackers, matching the queues in the else branch.
            GameEventArgs serbiaWarOnGermany1914 = new GameEventArgs(1523, EventType.War, new DateTime(1914, 8, 6), "Kingdom of Serbia declares war on Germany",
                "Kingdom of Serbia declares war on Germany",
                "serbia1914",
                new int[] { 34 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare war (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);

                    // Evaluated once, before any JoinWar, so the branch chosen cannot change
                    // partway through this option.
                    var worldWarOngoing = world.Wars.Any(w => w.Type == WarType.World && w.IsActive);
                    var serbia = Constants.Constants.World.GetCountryById(34);
                    var germany = Constants.Constants.World.GetCountryById(5);

                    if (worldWarOngoing)
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();

                        if (!war.Attackers.Any(x => x.CountryId == 34))
                        {
                            if (!war.Defenders.Any(x => x.CountryId == 34))
                            {
                                war.JoinWar(serbia, false);
                            }
                        }

                        if (!war.Attackers.Any(x => x.CountryId == 5))
                        {
                            if (!war.Defenders.Any(x => x.CountryId == 5))
                            {
                                war.JoinWar(germany, true);
                            }
                        }
                    }

                    else
                    {
                        world.WorldWarDefenders.Add(34);
                        world.WorldWarAttackers.Add(5);
                        world.GenerateWorldWar();
                    }


                } },
                new EventOption{ Description = "Not necessary",
                OptionAction = delegate()
                {
                } },
            },
                action: delegate ()
                {
                    var serbia = Constants.Constants.World.GetCountryById(34);

                    if (serbia.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);

                        var worldWarOngoing = world.Wars.Any(w => w.Type == WarType.World && w.IsActive);
                        var germany = Constants.Constants.World.GetCountryById(5);

                        if (worldWarOngoing)
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();

                            if (!war.Attackers.Any(x => x.CountryId == 34))
                            {
                                if (!war.Defenders.Any(x => x.CountryId == 34))
                                {
                                    war.JoinWar(serbia, false);
                                }
                            }

                            if (!war.Attackers.Any(x => x.CountryId == 5))
                            {
                                if (!war.Defenders.Any(x => x.CountryId == 5))
                                {
                                    war.JoinWar(germany, true);
                                }
                            }
                        }

                        else
                        {
                            world.WorldWarDefenders.Add(34);
                            world.WorldWarAttackers.Add(5);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(serbiaWarOnGermany1914);

            // Both paths take 12 out of both queues. The historical option also sets Unaligned,
            // and the non-human action lowers infamy by 1, floored at 0.
            GameEventArgs spainNeutrality1914 = new GameEventArgs(1524, EventType.Historical, new DateTime(1914, 8, 7), "Spain declares neutrality",
                "Spain declares \"the strictest neutrality.\"",
                "serbia1914",
                new int[] { 12 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare neutrality (Historical)",
                    OptionAction = delegate()
                {
                    Constants.Constants.World.GetCountryById(12).Policies.ForeignPolicy = ForeignPolicy.Unaligned;
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                    world.WorldWarAttackers.Remove(12);
                    world.WorldWarDefenders.Remove(12);
                } },
                new EventOption{ Description = "Not necesary",
                OptionAction = delegate()
                {
                } },
            },
                action: delegate ()
                {
                    var spain = Constants.Constants.World.GetCountryById(12);

                    if (spain.PlayerType != PlayerType.Human)
                    {
                        spain.Infamy = Math.Max(spain.Infamy - 1, 0);
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);
                        world.WorldWarAttackers.Remove(12);
                        world.WorldWarDefenders.Remove(12);
                    }
                },
                actions: null);
            events.Add(spainNeutrality1914);

            // Montenegro against Germany follows the same nested membership check, with Montenegro
            // passed false.
            GameEventArgs montenegroWarOnGermany1914 = new GameEventArgs(1525, EventType.War, new DateTime(1914, 8, 6), "Montenegro declares war on Germany",
                "Montenegro declares war on Germany",
                "serbia1914",
                new int[] { 48 },
                options: new List<EventOption> {
                new EventOption{ Description = "Declare war (Historical)",
                    OptionAction = delegate()
                {
                    HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);

                    // Evaluated once before either country joins, so both joins go to the same war
                    // found below.
                    var worldWarOngoing = world.Wars.Any(w => w.Type == WarType.World && w.IsActive);
                    var montenegro = Constants.Constants.World.GetCountryById(48);
                    var germany = Constants.Constants.World.GetCountryById(5);

                    if (worldWarOngoing)
                    {
                        var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();

                        if (!war.Attackers.Any(x => x.CountryId == 48))
                        {
                            if (!war.Defenders.Any(x => x.CountryId == 48))
                            {
                                war.JoinWar(montenegro, false);
                            }
                        }

                        if (!war.Attackers.Any(x => x.CountryId==5 ))
                        {
                            if (!war.Defenders.Any(x => x.CountryId == 5))
                            {
                                war.JoinWar(germany, true);
                            }
                        }
                    }

                    else
                    {
                        world.WorldWarDefenders.Add(48);
                        world.WorldWarAttackers.Add(5);
                        world.GenerateWorldWar();
                    }


                } },
                new EventOption{ Description = "Not necessary",
                OptionAction = delegate()
                {
                } },
            },
                action: delegate ()
                {
                    var montenegro = Constants.Constants.World.GetCountryById(48);

                    if (montenegro.PlayerType != PlayerType.Human)
                    {
                        HistoricalWorld world = (Constants.Constants.World as HistoricalWorld);

                        var worldWarOngoing = world.Wars.Any(w => w.Type == WarType.World && w.IsActive);
                        var germany = Constants.Constants.World.GetCountryById(5);

                        if (worldWarOngoing)
                        {
                            var war = world.Wars.Where(w => w.Type == WarType.World && w.IsActive).FirstOrDefault();

                            if (!war.Attackers.Any(x => x.CountryId == 48))
                            {
                                if (!war.Defenders.Any(x => x.CountryId == 48))
                                {
                                    war.JoinWar(montenegro, false);
                                }
                            }

                            if (!war.Attackers.Any(x => x.CountryId == 5))
                            {
                                if (!war.Defenders.Any(x => x.CountryId == 5))
                                {
                                    war.JoinWar(germany, true);
                                }
                            }
                        }

                        else
                        {
                            world.WorldWarDefenders.Add(48);
                            world.WorldWarAttackers.Add(5);
                            world.GenerateWorldWar();
                        }
                    }
                },
                actions: null);
            events.Add(montenegroWarOnGermany1914);

            // Publishing the finished list last means GetHistoricalEvents sees either every entry
            // or, if construction threw earlier, a type whose initialization failed.
            historicalEvents = events;
        }
    }
}
