using RalraZo.Populations.Attributes;

namespace RalraZo.Populations;

/// <summary>
/// The Employment slots that factories hire from and lay off into.
/// </summary>
public enum EmploymentStatus
{
    Unemployed = Employment.Values.Other,
    Employed = Employment.Values.State
}
