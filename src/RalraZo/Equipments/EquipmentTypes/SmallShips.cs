using System.Collections.Generic;

namespace RalraZo.Equipments.EquipmentTypes;

/// <summary>
/// Represents the Small Ships type of equipment.
/// Inherits from the <see cref="Equipment"/> class.
/// </summary>
public class SmallShips : Equipment
{
    /// <summary>
    /// Represents a small ship that can be controlled within the game.
    /// </summary>
    public SmallShips() : base(Globals.SmallShipModels)
    {
    }

    /// <summary>
    /// Represents a collection of small ships.
    /// </summary>
    public SmallShips(IEnumerable<ulong> initialValues) : base(Globals.SmallShipModels, initialValues)
    {
    }
}
