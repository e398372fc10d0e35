namespace RalraZo.Equipments
{
    /// <summary>
    /// Represents the type of military equipment.
    /// </summary>
    public enum EquipmentType
    {
        /// <summary>
        /// Infantry equipment.
        /// </summary>
        InfantryEquipment,
        /// <summary>
        /// Tanks.
        /// </summary>
        Tanks,
        /// <summary>
        /// Fighters.
        /// </summary>
        Fighters,
        /// <summary>
        /// Bombers.
        /// </summary>
        Bombers,
        /// <summary>
        /// SmallShips.
        /// </summary>
        SmallShips,
        /// <summary>
        /// MediumShips.
        /// </summary>
        MediumShips,
        /// <summary>
        /// LargeShips.
        /// </summary>
        LargeShips,
    }
}
