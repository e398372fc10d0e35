using System.Text.Json.Serialization;
using RalraZo.Battles;
using RalraZo.Countries;
using RalraZo.Equipments;
using RalraZo.Generators;
using RalraZo.Wars;

namespace Century.Library.Wars
{
    /// <summary>
    /// Class that represent a world war
    /// </summary>
    public class WorldWar : War
    {
        /// <summary>
        /// Serialization constructor for a world war
        /// </summary>
        /// <param name="id">Unique id</param>
        /// <param name="name">War name</param>
        /// <param name="type">War type</param>
        /// <param name="attackers">List of attackers</param>
        /// <param name="defenders">List of defenders</param>
        /// <param name="battles">List of battles</param>
        /// <param name="isActive">War active</param>
        /// <param name="startDate">War start date</param>
        /// <param name="warScore">Current war score</param>
        /// <param name="goal">War goal</param>
        /// <param name="attackLosses">Attackers unit losses</param>
        /// <param name="defenseLosses">Defenders unit losses</param>
        [JsonConstructor]
        public WorldWar(int id, string name, WarType type, List<BattleContribution>? attackers, List<BattleContribution>? defenders, List<Battle> battles, bool isActive, DateTime startDate, double warScore, WarGoal goal ,MilitaryEquipment attackLosses, MilitaryEquipment defenseLosses) 
            : base(id, name, type,attackers, defenders,battles,isActive, startDate,warScore,goal,attackLosses,defenseLosses){}

        /// <summary>
        /// Constructor for world wars
        /// </summary>
        /// <param name="attackers">Attackers from the list</param>
        /// <param name="defenders">Defenders from the list</param>
        /// <param name="worldWarNumber">Number of the world war to generate it's name</param>
        /// <param name="startdate">Date of the start</param>
        public WorldWar(List<ICountry> attackers, List<ICountry> defenders, byte worldWarNumber,DateTime startdate ) : base(attackers,defenders,WarType.World, startdate)
        {
            // The base constructor already sets this type, but only when its safety check passes.
            // Setting it here ensures a rejected world war still carries the World type.
            this.Type = WarType.World;
            // This replaces the base name. WarType.World is not WarType.War, so the base never
            // generated one.
            this.Name = WarNameGenerator.GenerateWorldWarName(worldWarNumber);
        }
    }
}
