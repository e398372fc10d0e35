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
        /// <summary>
        /// Listed last, so default(BattleType) is Land, not Undefined.
        /// </summary>
        Undefined
    }
}
