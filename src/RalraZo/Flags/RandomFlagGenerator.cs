/*
 * Maps a FlagPatterns value to one of the generator methods and supplies its colors from
 * FlagAttributes.GenerateColor, drawing counts and sizes from Globals.Rnd where a method needs
 * them. Each GenerateColor call is independent, so two parts of a flag can get the same color,
 * which is likely when both come from the six-entry palette. The Random value recurses with a
 * drawn pattern, and values that match no case fall to BaseFlagGenerator.AllRandomColors.
 */
namespace RalraZo.Flags
{
    public static class RandomFlagGenerator
    {
        /// <summary>
        /// C# evaluates arguments left to right, so colors are drawn in parameter order; with a
        /// seeded Rnd, reordering the arguments changes which color lands on which part.
        /// </summary>
        public static string[,] GenerateFlag(FlagPatterns flagTypes = FlagPatterns.Random)
        {
            var flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];

            switch (flagTypes)
            {
                case FlagPatterns.Random:
                    // The draw bounds depend on the declared member count, so adding FlagPatterns
                    // members widens the range. The cast is unchecked, so a number that matches no
                    // case ends in the default branch of the recursive call.
                    flag = GenerateFlag((FlagPatterns)Globals.Rnd.Next(1, System.Enum.GetNames(typeof(FlagPatterns)).Length - 1));
                    break;
                case FlagPatterns.SingleColor:
                    flag = BaseFlagGenerator.GenerateSingleColorFlag(FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.TwoColumns:
                    flag = ColumnFlagGenerator.GenerateColumnsFlag([FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor()]);
                    break;
                case FlagPatterns.ThreeColumns:
                    flag = ColumnFlagGenerator.GenerateColumnsFlag([FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor()]);
                    break;
                case FlagPatterns.ThreeColumnsAlternating:
                    flag = ColumnFlagGenerator.GenerateAlternatingColumnsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 3);
                    break;
                case FlagPatterns.TwoRows:
                    // With 2 rows GenerateAlternatingRowsFlag gives two halves of 15 rows each at
                    // height 30.
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 2);
                    break;
                case FlagPatterns.TwoRowsTwoColumns:
                    flag = CustomFlagGenerator.GenerateTwoRowsTwoColumnsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.ThreeRows:
                    flag = RowFlagGenerator.GenerateRowsFlag([FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor()]);
                    break;
                case FlagPatterns.ThreeRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 3);
                    break;
                case FlagPatterns.ThreeRowsSmallerEnds:
                    flag = RowFlagGenerator.GenerateThreeRowsFlagSmallerEnds(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.ThreeRowsLargestFirst:
                    flag = RowFlagGenerator.GenerateThreeRowsFlagLargestFirst(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.ThreeRowsSmallerEndsAlternating:
                    // Passes only two colors; the called method reuses the first one for both end
                    // stripes.
                    flag = RowFlagGenerator.GenerateThreeRowsFlagSmallerEndsAlternating(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.ThreeRowsOneColumn:
                    flag = CustomFlagGenerator.GenerateThreeRowsOneColumnFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.FourRows:
                    flag = RowFlagGenerator.GenerateRowsFlag([FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor()]);
                    break;
                case FlagPatterns.FourRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 4);
                    break;
                case FlagPatterns.FiveRows:
                    flag = RowFlagGenerator.GenerateRowsFlag([FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor()]);
                    break;
                case FlagPatterns.FiveRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 5);
                    break;
                case FlagPatterns.SixRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 6);
                    break;
                case FlagPatterns.SevenRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 7);
                    break;
                case FlagPatterns.EightRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 8);
                    break;
                case FlagPatterns.NineRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 9);
                    break;
                case FlagPatterns.TenRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 10);
                    break;
                case FlagPatterns.ElevenRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 11);
                    break;
                case FlagPatterns.TwelveRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 12);
                    break;
                case FlagPatterns.ThirteenRowsAlternating:
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 13);
                    break;
                case FlagPatterns.FourteenRowsAlternating:
                    // When 30 is not a multiple of the row count, the last stripe absorbs the
                    // remainder; 14 rows are 2 each, with the last stripe covering rows 26..29.
                    flag = RowFlagGenerator.GenerateAlternatingRowsFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), 14);
                    break;
                case FlagPatterns.MiddleCircle:
                    flag = ShapeFlagGenerator.GenerateMiddleCircleFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.MiddleCross:
                    // MiddleCross reuses the Swiss layout, a short centered plus that does not
                    // reach the edges, unlike CenteredCross, whose bars span the full grid.
                    flag = CountrySpecificFlagGenerator.GenerateSwissFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.CenteredCross:
                    flag = CrossFlagGenerator.GenerateCenteredCrossFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.ScandinavianCross:
                    flag = CrossFlagGenerator.GenerateScandinavianCrossFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.BritishCross:
                    // The three colors are drawn independently; if the cross and its backing color
                    // coincide, the outlined look merges into plain stripes.
                    flag = CountrySpecificFlagGenerator.GenerateBritishCrossFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.StripedWithSquare:
                    // Row count and the two square percentages are drawn separately, so the
                    // block's height and width generally differ. For example, 45 and 30 percent
                    // give a block of 13 rows by 18 columns. With 1 row the stripes become a
                    // single field in the first color.
                    flag = CustomFlagGenerator.GenerateStripedWithSquareFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), Globals.Rnd.Next(1, 14), FlagAttributes.GenerateColor(), Globals.Rnd.Next(20, 60), Globals.Rnd.Next(20, 60));
                    break;
                case FlagPatterns.AusHunType:
                    flag = CountrySpecificFlagGenerator.GenerateAusHunTypeFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.BrazilType:
                    flag = CountrySpecificFlagGenerator.GenerateBrazilTypeFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.KoreaType:
                    // GenerateColor never returns null, so the background is always filled here
                    // and every cell gets a color.
                    flag = CountrySpecificFlagGenerator.GenerateSouthKoreanFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.NorSweType:
                    flag = CountrySpecificFlagGenerator.GenerateUnionMarkFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.NepalType:
                    // Only the two triangles on the left are painted, so the remaining cells keep
                    // whatever GenerateSingleColorFlag(null) produced.
                    flag = CountrySpecificFlagGenerator.GenerateNepalTypeFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.QingType:
                    flag = CountrySpecificFlagGenerator.GenerateQingDynastyFlag(FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor(), FlagAttributes.GenerateColor());
                    break;
                case FlagPatterns.AllRandomColors:
                    flag = BaseFlagGenerator.AllRandomColors();
                    break;
                // AllRandomColors serves both its own pattern and any value that matches no case.
                default:
                    flag = BaseFlagGenerator.AllRandomColors();
                    break;
            }
            return flag;
        }
    }
}
