using System.Collections.Generic;

namespace RalraZo.Equipments.EquipmentTypes;

/// <summary>
/// Represents the Fighters type of equipment.
/// Inherits from the <see cref="Equipment"/> class.
/// </summary>
public class Fighters : Equipment
{
    /// <summary>
    /// Represents the Fighters class.
    /// </summary>
    public Fighters() : base(Globals.FighterModels)
    {
    }

    /// <summary>
    /// Represents a fighters equipment type with initial values.
    /// </summary>
    public Fighters(IEnumerable<ulong> initialValues) : base(Globals.FighterModels, initialValues)
    {
    }
}
