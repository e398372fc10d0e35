using System.Collections.Generic;

namespace RalraZo.Equipments.EquipmentTypes;

/// <summary>
/// Represents the Infantry equipment type in the game.
/// </summary>
public class InfantryEquipment : Equipment
{
    /// <summary>
    /// Represents a class for managing infantry equipment.
    /// </summary>
    public InfantryEquipment() : base(Globals.InfantryEquipmentModels)
    {

    }

    /// <summary>
    /// Represents a class for managing infantry equipment.
    /// </summary>
    /// <param name="initialValues">The initial equipment.</param>
    public InfantryEquipment(IEnumerable<ulong> initialValues) : base(Globals.InfantryEquipmentModels, initialValues)
    {

    }
}
