/*
 * Holds a country's policy settings; the only one is its foreign policy.
 */
using RalraZo.Countries;

namespace RalraZo.Policies;

public class CountryPolicies
{
    public ForeignPolicy ForeignPolicy { get; set; }
}
