using System.Collections.Generic;

namespace RalraZo.Equipments.EquipmentTypes;

/// <summary>
/// Represents the Bombers type of equipment.
/// Inherits from the <see cref="Equipment"/> class.
/// </summary>
public class Bombers : Equipment
{
    /// <summary>
    /// Represents a constructor for the Bombers class.
    /// </summary>
    public Bombers() : base(Globals.BomberModels)
    {
    }

    /// <summary>
    /// Represents a class of bombers.
    /// </summary>
    public Bombers(IEnumerable<ulong> initialValues) : base(Globals.BomberModels, initialValues)
    {
    }
}
