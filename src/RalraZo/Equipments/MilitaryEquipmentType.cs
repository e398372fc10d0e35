namespace RalraZo.Equipments
{
    /// <summary>
    /// Represents the type (field) of the military equipment.
    /// </summary>
    public enum MilitaryEquipmentType
    {
        /// <summary>
        /// All types of equipment; applied to battles and wars, for instance.
        /// </summary>
        All,
        /// <summary>
        /// Army field.
        /// </summary>
        Army,
        /// <summary>
        /// Navy field.
        /// </summary>
        Navy,
        /// <summary>
        /// Airforce field.
        /// </summary>
        Airforce
    }
}
