using System.Collections.Generic;

namespace RalraZo.Equipments.EquipmentTypes;

/// <summary>
/// Represents the Medium Ships type of equipment.
/// Inherits from the <see cref="Equipment"/> class.
/// </summary>
public class MediumShips : Equipment
{
    /// <summary>
    /// Represents a medium ship in the game.
    /// </summary>
    public MediumShips() : base(Globals.MediumShipModels)
    {
    }

    /// <summary>
    /// Constructor for the MediumShips class.
    /// </summary>
    /// <param name="initialValues">The initial amounts of ships.</param>
    public MediumShips(IEnumerable<ulong> initialValues) : base(Globals.MediumShipModels, initialValues)
    {
    }
}
