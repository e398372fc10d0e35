namespace RalraZo.Wars;

/// <summary>
///     A template used to initialize preset wars and history
/// </summary>
public struct WarTemplate
{
    /// <summary>
    ///     The name of the war. Unique for each war
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    ///     A list of IDs for all the attacking countries
    /// </summary>
    public int[] Attackers { get; set; }

    /// <summary>
    ///     A list of IDs for all the defending countries
    /// </summary>
    public int[] Defenders { get; set; }

    /// <summary>
    ///     The date for the start of the war
    /// </summary>
    public DateTime StartDate { get; set; }

    /// <summary>
    ///     Contains the WarType of the war
    /// </summary>
    public WarType WarType { get; set; }

    /// <summary>
    ///     Contains the goal for the attacking countries
    /// </summary>
    public WarGoal Goal { get; set; }
}
