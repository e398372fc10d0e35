using System.Text.Json.Serialization;
using RalraZo.Logging;
using RalraZo.Tools;

namespace RalraZo.Territories;

/// <summary>
///     A Territory should have;
///     1. Stuff: Area[m2], Infrastructure[0-100]
///     2. Functions: Timemachine, RaiseArea/LowerArea
///     Used together with Region to form a Country
/// </summary>
public class Territory
{
    private double _area;
    private double _infrastructureLevel;

    /// <summary>
    ///     Area of a country
    /// </summary>
    public double Area
    {
        get => _area;

        set
        {
            // A negative area is logged as an error and clamped to 0 rather than thrown.
            if (value < 0)
            {
                LogEvent.LogAnEvent($"Area: Only positive values are allowed. Got {value}", LogLevel.Error, this);
                _area = 0;

                return;
            }

            _area = value;
        }
    }

    /// <summary>
    ///     Infrastructure Level. Modifies how much the tax decreases when crossing regions (or when taking Area from distant
    ///     regions)
    ///     [0-100], 50 => 25% ReΩ loss.
    /// </summary>
    public double InfrastructureLevel
    {
        get => _infrastructureLevel;

        set
        {
            // The value is clamped into [0, 100] and each clamp is logged as a warning, so callers
            // never see an exception.
            if (value < 0)
            {
                _infrastructureLevel = 0;
                LogEvent.LogAnEvent($"Infrastructure level: Only positive values are allowed. Got {value}",
                    LogLevel.Warning, this);

                return;
            }

            if (value > 100)
            {
                _infrastructureLevel = 100;
                LogEvent.LogAnEvent($"Infrastructure level: Only <=100 values are allowed. Got {value}",
                    LogLevel.Warning, this);

                return;
            }

            _infrastructureLevel = value;
        }
    }

    // POINTER If you create a Territory like City, remember the serializer and deserializer!

    /// <summary>
    ///     A territory with a certain area and Infrastructure
    /// </summary>
    /// <param name="area">The area to of the Territory, in m²</param>
    /// <param name="infrastructureLevel"> A number in hte range [0-100]</param>
    [JsonConstructor]
    public Territory(double area, double infrastructureLevel)
    {
        // Assigning through the properties means values from the constructor and from JSON are
        // clamped the same way.
        Area = area;
        InfrastructureLevel = infrastructureLevel;
    }

    /// <summary>
    ///     Create a territory with area = 0, infrastructureLevel= 0;
    /// </summary>
    public Territory() { }

    /// <summary>
    ///     Returns a foramtteed area, including unit.
    /// </summary>
    /// <returns></returns>
    public string GetArea()
    {
        return Strings.UserFriendlyArea(Area);
    }
}
