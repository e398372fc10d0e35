/*
 * Runs the historical scenario on top of World over the fixed span set in its constructor. It
 * loads the scripted countries and opening wars, and each day it starts any war template dated
 * that day and raises that day's historical events. World-war sides are gathered by ID in two
 * lists; GenerateWorldWar uses them up and clears them, and it falls back to the base behaviour
 * when either side is empty. Random wars are rolled only on days with no template and no ongoing
 * world war.
 */
using System.Text.Json.Serialization;
using Century.Library.Events;
using Century.Library.Implementations;
using Century.Library.Wars;
using RalraZo.Events;
using RalraZo.Wars;
using static RalraZo.Globals;

namespace Century.Library.Historical;

public class HistoricalWorld : World
{
    public List<int> WorldWarAttackers { get; set; }
    public List<int> WorldWarDefenders { get; set; }

    public static HistoricalWorld GenerateHistoricalWorld()
    {
        return new HistoricalWorld("Historical");
    }

    public override bool AdvanceDay()
    {
        // The ID lists are deduplicated before each day, so a country added twice to one side is
        // counted once when a world war is built.
        WorldWarAttackers = WorldWarAttackers.Distinct().ToList();
        WorldWarDefenders = WorldWarDefenders.Distinct().ToList();
        return base.AdvanceDay();
    }

    [JsonConstructor]
    public HistoricalWorld(List<int> worldWarAttackers, List<int> worldWarDefenders)
    {
        Historical = true;
        
        // Null lists in saved data become empty lists, so the later Distinct and Count calls have
        // a list to work on.
        WorldWarAttackers = worldWarAttackers ?? [];
        WorldWarDefenders = worldWarDefenders ?? [];
    }

    protected HistoricalWorld(string name) : base(name, new DateTime(1900, 1, 1), new DateTime(2000, 1, 1))
    {
        Historical = true;
        WorldWarAttackers = [];
        WorldWarDefenders = [];
    }

    protected override void GenerateStartWars()
    {
        Wars = HistoricalWars.Get1900Wars(Countries);
        
        // Each opening war adds one tension point, so the two opening wars add 2.0.
        TensionLevel += 1.0 * Wars.Count;
    }

    protected override void GenerateStartCountries()
    {
        Countries = HistoricalCountries.Get1900Countries();
    }

    protected override void TriggerWars()
    {
        LogInfo(Date, "Start Trigger wars");
        List<WarTemplate> wars = HistoricalWars.GetWars(Date);
        foreach (WarTemplate warTemplate in wars)
        {
            // A template starts only if at least one attacker ID and one defender ID still belong
            // to current countries; otherwise it is skipped.
            if (Countries.Any(x => warTemplate.Attackers.Contains(x.Id)) &&
                Countries.Any(x => warTemplate.Defenders.Contains(x.Id)))
            {
                if (warTemplate.WarType == WarType.World)
                    GenerateWorldWar();
                else
                    GenerateDefaultWar(warTemplate);
            }
        }

        // Any template dated today, even one skipped above, prevents the random war roll.
        if (!wars.Any())
        {
            bool hasNoWorldWarOngoing = Wars.All(w => w.Type != WarType.World);

            if (hasNoWorldWarOngoing)
                GenerateRandomWar(ChanceOfWarHistoricalWorld);
        }

        LogInfo(Date, "End Trigger wars");
    }

    private void GenerateDefaultWar(WarTemplate warTemplate)
    {
        // create new war
        War war = new(warTemplate.Attackers.ExtractCountriesInList(Countries),
            warTemplate.Defenders.ExtractCountriesInList(Countries),
            warTemplate.WarType,
            Date,
            warTemplate.Name,
            warTemplate.Goal);

        //add to the world wars
        Wars.Add(war);

        TriggerWarEvent(war);
    }


    public override War GenerateWorldWar()
    {
        if (WorldWarAttackers.Count > 0 && WorldWarDefenders.Count > 0)
        {
            // The lists are deduplicated here too, because IDs may have been added since the last
            // AdvanceDay.
            WorldWarAttackers = WorldWarAttackers.Distinct().ToList();
            WorldWarDefenders = WorldWarDefenders.Distinct().ToList();
            WorldWarNumber++;

            WorldWar war = new(
                WorldWarAttackers.Distinct().ToArray().ExtractCountriesInList(Countries),
                WorldWarDefenders.Distinct().ToArray().ExtractCountriesInList(Countries),
                WorldWarNumber,
                Date);

            //add to the world wars
            Wars.Add(war);

            // triggers a worldwar

            TriggerWarEvent(war);

            // After clearing, the next world war needs newly gathered sides, and until then calls
            // fall back to the base method.
            WorldWarAttackers.Clear();
            WorldWarDefenders.Clear();
            return war;
        }

        return base.GenerateWorldWar();
    }

    protected override void TriggerEvents()
    {
        base.TriggerEvents();

        List<GameEventArgs> events = HistoricalEvents.GetHistoricalEvents(Date);
        foreach (GameEventArgs e in events)
        {
            GameEvent.TriggerEvent(e.Id, e.Type, e.Date, e.Title,
                e.Message, e.ImageName, e.CountryIDs, this, e.Options, e.EventAction, e.EventActions);
            TriggeredEventIds.Add(e.Id);
        }
    }
}
