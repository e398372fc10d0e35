using System.Collections.Generic;

namespace RalraZo.Equipments.EquipmentTypes;

/// <summary>
/// Represents the Large Ships type of equipment.
/// Inherits from the <see cref="Equipment"/> class.
/// </summary>
public class LargeShips : Equipment
{
    /// <summary>
    /// Represents an instance of LargeShips class with a single model.
    /// </summary>
    public LargeShips() : base(Globals.LargeShipModels)
    {
    }

    /// <summary>
    /// Represents a type of equipment that is a large ship.
    /// </summary>
    public LargeShips(IEnumerable<ulong> initialValues) : base(Globals.LargeShipModels, initialValues)
    {
    }
}
