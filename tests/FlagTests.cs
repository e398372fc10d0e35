/*
 * Checks flag grids: every random pattern fills the full width and height, the stripe generators
 * split the cells as traced below, a null colour gives an empty overlay, and every historical
 * country gets a full-width flag of #RRGGBB colours.
 */
using Century.Library.Historical;
using RalraZo.Flags;
using Xunit;

namespace Century.Tests;

public class FlagTests
{
    [Fact]
    public void EveryPatternGivesAFullSizeGrid()
    {
        foreach (var pattern in Enum.GetValues<FlagPatterns>())
        {
            var flag = RandomFlagGenerator.GenerateFlag(pattern);
            Assert.Equal(FlagAttributes.WidthPixels, flag.GetLength(0));
            Assert.Equal(FlagAttributes.HeightPixels, flag.GetLength(1));
            Assert.NotNull(flag[0, 0]);
        }
    }

    [Fact]
    public void StripesSplitTheFlagEvenly()
    {
        var columns = ColumnFlagGenerator.GenerateColumnsFlag(["#1", "#2", "#3"]);
        // 60 columns over three colours gives 20 columns each, so the stripes start at 0, 20 and
        // 40 and end at 19, 39 and 59.
        Assert.Equal(["#1", "#2", "#3"], new[] { 0, 20, 40 }.Select(x => columns[x, 29]));
        Assert.Equal(["#1", "#2", "#3"], new[] { 19, 39, 59 }.Select(x => columns[x, 0]));

        var alternating = ColumnFlagGenerator.GenerateAlternatingColumnsFlag("#1", "#2");
        Assert.Equal(["#1", "#2", "#1"], new[] { 0, 20, 59 }.Select(x => alternating[x, 15]));
        var rows = RowFlagGenerator.GenerateAlternatingRowsFlag("#1", "#2");
        // 30 rows over three colours gives 10 rows each.
        Assert.Equal(["#1", "#2", "#1"], new[] { 0, 10, 29 }.Select(y => rows[30, y]));
        // Seven stripes do not divide 30 rows: the last stripe takes the rows left over.
        var seven = RowFlagGenerator.GenerateAlternatingRowsFlag("#1", "#2", 7);
        // 30 / 7 is 4, so the stripes start every four rows, the seventh at row 24, and rows 28
        // and 29 belong to it as well.
        Assert.Equal(["#1", "#2", "#1", "#1"], new[] { 0, 4, 24, 29 }.Select(y => seven[30, y]));

        var overlay = BaseFlagGenerator.GenerateSingleColorFlag(null);
        Assert.All(overlay.Cast<string>(), Assert.Null);
    }

    [Fact]
    public void EveryHistoricalCountryHasItsFlag()
    {
        var world = HistoricalWorld.GenerateHistoricalWorld();
        Assert.All(world.Countries, c =>
        {
            Assert.Equal(FlagAttributes.WidthPixels, c.Flag.GetLength(0));
            Assert.Matches("^#[0-9A-Fa-f]{6}$", c.Flag[0, 0]);
        });
        var france = world.Countries.Single(c => c.Name == "French Empire").Flag;
        // Takes one sample from each third of the width.
        Assert.Equal(["#002654", "#FFFFFF", "#CE1126"], new[] { 0, 30, 59 }.Select(x => france[x, 10]));
    }
}
