namespace RalraZo.Battles
{
    /// <summary>
    /// Represents the type of battle.
    /// </summary>
    public enum BattleType
    {
        Land,
        Sea,
        Air,
        Naval = Sea,
        LandBattle = Land,
        SeaBattle = Sea,
        AirBattle = Air,
        /// <summary>
        /// Listed last, so default(BattleType) is Land, not Undefined.
        /// </summary>
        Undefined,
        Battle = Undefined
    }
}
