using System.Collections.Generic;

namespace RalraZo.Equipments.EquipmentTypes;

/// <summary>
/// Represents the Tanks type of equipment.
/// Inherits from the <see cref="Equipment"/> class.
/// </summary>
public class Tanks : Equipment
{
    /// <summary>
    /// Represents a class for managing tank equipment.
    /// </summary>
    public Tanks() : base(Globals.TankModels)
    {
    }

    /// <summary>
    /// Represents a class for managing tanks equipment.
    /// </summary>
    /// <param name="initialValues">The initial equipment.</param>
    public Tanks(IEnumerable<ulong> initialValues) : base(Globals.TankModels, initialValues)
    {
    }
}
