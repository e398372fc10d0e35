namespace RalraZo.Stats;

/// <summary>
///     Represents the number(s) for a certain rank
/// </summary>
public class Rank
{
    /// <summary>
    ///     Name of this rank
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    ///     All the values for this rank, to be compared after power has been uniformized and stanardized
    /// </summary>
    public List<int> Values { get; set; }

    /// <summary>
    ///     Whether this rank has been updated after the latest call
    /// </summary>
    public bool Updated { get; set; }
}
