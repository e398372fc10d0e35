/*
 * Builds fixed flag layouts as string[,] grids indexed [x, y] over FlagAttributes.WidthPixels by
 * HeightPixels (60 by 30), with each cell holding a color string. Some methods paint straight into
 * one grid. Others draw shapes on grids whose unset cells stay null and merge them with
 * FlagAttributes.AddOverlayToFlag, which copies only non-empty cells, so each later layer covers
 * the earlier ones. Shape sizes come from the grid size by integer division, and most drawing
 * loops clip indexes to the grid.
 */
namespace RalraZo.Flags
{
    public static class CountrySpecificFlagGenerator
    {
        /// <summary>
        /// At width 60 this passes thickness 6 and length 20 to GenerateMiddleCrossFlag. Its
        /// inclusive loops paint 7-pixel-wide bars spanning 21 pixels around the center (30, 15).
        /// Math.Max keeps both values at least 1 on very narrow grids.
        /// </summary>
        public static string[,] GenerateSwissFlag(string crossColor, string backgroundColor)
        {
            int crossBarThickness = Math.Max(1, FlagAttributes.WidthPixels / 10);
            int crossBarLength = Math.Max(1, FlagAttributes.WidthPixels / 3);
            return CrossFlagGenerator.GenerateMiddleCrossFlag(crossColor, backgroundColor, crossBarThickness, crossBarLength);
        }

        /// <summary>
        /// Layers four shapes in this order: a diagonal X (thickness argument 6) in
        /// backOfCrossColor over the background, a thinner X (argument 3) in crossColor, then
        /// full-span straight crosses 7 and 5 pixels thick in backOfCrossColor and crossColor. Each
        /// later, narrower layer is drawn with a null background, so only its shape overwrites.
        /// That leaves a band of backOfCrossColor around each crossColor stripe; reordering the
        /// calls would hide the thin stripes.
        /// </summary>
        public static string[,] GenerateBritishCrossFlag(string crossColor, string backgroundColor, string backOfCrossColor)
        {
            string[,] finalFlag = ShapeFlagGenerator.GenerateMiddleXFlag(backOfCrossColor, backgroundColor, Math.Max(1, FlagAttributes.WidthPixels / 10));
            string[,] overlayCrossnOverX = ShapeFlagGenerator.GenerateMiddleXFlag(crossColor, null, Math.Max(1, FlagAttributes.WidthPixels / 20));
            FlagAttributes.AddOverlayToFlag(finalFlag, overlayCrossnOverX);

            // GenerateCenteredCrossFlag stretches its bars past the grid, so this cross runs edge
            // to edge, unlike the short Swiss cross.
            string[,] overlayCrossOnCross = CrossFlagGenerator.GenerateCenteredCrossFlag(backOfCrossColor, null, Math.Max(1, FlagAttributes.WidthPixels / 8));
            FlagAttributes.AddOverlayToFlag(finalFlag, overlayCrossOnCross);

            string[,] overlayCrossOnCross2 = CrossFlagGenerator.GenerateCenteredCrossFlag(crossColor, null, Math.Max(1, FlagAttributes.WidthPixels / 12));
            FlagAttributes.AddOverlayToFlag(finalFlag, overlayCrossOnCross2);

            return finalFlag;
        }

        /// <summary>
        /// Paints onto a single-color grid: first a filled disc in redColor, then a filled block in
        /// dragonColor around the center. Later loops overwrite cells set by earlier ones.
        /// </summary>
        public static string[,] GenerateQingDynastyFlag(string backgroundColor, string dragonColor, string redColor)
        {
            string[,] flag = BaseFlagGenerator.GenerateSingleColorFlag(backgroundColor);

            // Dragon symbol in the top-left corner
            int dragonSymbolX = FlagAttributes.WidthPixels / 8;
            int dragonSymbolY = FlagAttributes.HeightPixels / 4;
            // At 60 by 30 the disc is centered on (7, 7) with radius 3, so it lies fully inside
            // the grid; the bounds check below only matters at other sizes.
            int dragonSymbolSize = Math.Min(FlagAttributes.WidthPixels, FlagAttributes.HeightPixels) / 10;

            for (int i = -dragonSymbolSize; i <= dragonSymbolSize; i++)
            {
                for (int j = -dragonSymbolSize; j <= dragonSymbolSize; j++)
                {
                    // Point-in-disc test on the offsets. For example (i, j) = (2, 2) gives 8 ≤ 9
                    // and is painted, while (2, 3) gives 13 and is not.
                    if (i * i + j * j <= dragonSymbolSize * dragonSymbolSize)
                    {
                        int x = dragonSymbolX + j;
                        int y = dragonSymbolY + i;

                        if (x >= 0 && x < FlagAttributes.WidthPixels && y >= 0 && y < FlagAttributes.HeightPixels)
                        {
                            flag[x, y] = redColor;
                        }
                    }
                }
            }

            // "X" shape in the center
            int centerX = FlagAttributes.WidthPixels / 2;
            int centerY = FlagAttributes.HeightPixels / 2;
            // At 60 by 30 the half-extents are 10 / 2 = 5 and 5 / 2 = 2, so the loops fill x
            // 25..35 and y 13..17 inclusive, a block of 11 by 5 cells.
            int xShapeWidth = FlagAttributes.WidthPixels / 6;
            int xShapeHeight = FlagAttributes.HeightPixels / 6;

            for (int i = centerY - xShapeHeight / 2; i <= centerY + xShapeHeight / 2; i++)
            {
                for (int j = centerX - xShapeWidth / 2; j <= centerX + xShapeWidth / 2; j++)
                {
                    if (j >= 0 && j < FlagAttributes.WidthPixels && i >= 0 && i < FlagAttributes.HeightPixels)
                    {
                        flag[j, i] = dragonColor;
                    }
                }
            }

            for (int j = centerX - xShapeWidth / 2; j <= centerX + xShapeWidth / 2; j++)
            {
                for (int i = centerY - xShapeHeight / 2; i <= centerY + xShapeHeight / 2; i++)
                {
                    if (j >= 0 && j < FlagAttributes.WidthPixels && i >= 0 && i < FlagAttributes.HeightPixels)
                    {
                        flag[j, i] = dragonColor;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Splits the grid into thirds by row. At 60 by 30, rows 0..9 get colorTop and rows 10..19
        /// get colorMiddle. Rows 20..29 are halved by column: x below 30 gets colorTop and the rest
        /// gets colorSecondary.
        /// </summary>
        public static string[,] GenerateAusHunTypeFlag(string colorTop, string colorMiddle, string colorSecondary)
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];

            string currentColor = colorTop;

            for (int y = 0; y < flag.GetLength(1); y++)
            {

                // currentColor switches once, at the first middle row, and keeps that value for
                // later rows until the bottom-third branches below override it per cell.
                if (y == (flag.GetLength(1) / 3))
                {
                    currentColor = colorMiddle;
                }

                for (int x = 0; x < flag.GetLength(0); x++)
                {
                    // In the bottom third every cell picks its color explicitly, so the value left
                    // over from the previous row or column does not leak in.
                    if (y >= (flag.GetLength(1) * 2 / 3) && x >= (flag.GetLength(0) / 2))
                    {
                        currentColor = colorSecondary;
                    }
                    else if (y >= (flag.GetLength(1) * 2 / 3) && x < (flag.GetLength(0) / 2))
                    {
                        currentColor = colorTop;
                    }

                    flag[x, y] = currentColor;


                }
            }

            return flag;
        }

        /// <summary>
        /// Paints on a blue field in this order: a full-width yellow horizontal band, a full-height
        /// white vertical band, then a narrower red vertical band inside the white one. Each band
        /// overwrites the previous one where they meet, so the white and red columns cut through
        /// the yellow band. No bounds checks are made; the ranges fit because each band's half-size
        /// is at most a tenth of the grid side.
        /// </summary>
        public static string[,] GenerateUnionMarkFlag(string red, string blue, string white, string yellow)
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];

            // Background is blue
            for (int y = 0; y < FlagAttributes.HeightPixels; y++)
            {
                for (int x = 0; x < FlagAttributes.WidthPixels; x++)
                {
                    flag[x, y] = blue;
                }
            }

            // Yellow cross in the middle
            int crossWidth = FlagAttributes.WidthPixels / 5;
            int crossHeight = FlagAttributes.HeightPixels / 5;

            // Calculate the thickness for the red, inner bar
            int whiteCrossThickness = crossWidth / 3;

            // Yellow horizontal bar
            for (int y = (FlagAttributes.HeightPixels / 2) - (crossHeight / 2); y <= (FlagAttributes.HeightPixels / 2) + (crossHeight / 2); y++)
            {
                for (int x = 0; x < FlagAttributes.WidthPixels; x++)
                {
                    flag[x, y] = yellow;
                }
            }

            // White vertical bar
            for (int x = (FlagAttributes.WidthPixels / 2) - (crossWidth / 2); x <= (FlagAttributes.WidthPixels / 2) + (crossWidth / 2); x++)
            {
                for (int y = 0; y < FlagAttributes.HeightPixels; y++)
                {
                    flag[x, y] = white;
                }
            }

            // Red vertical bar
            for (int x = (FlagAttributes.WidthPixels / 2) - (whiteCrossThickness / 2); x <= (FlagAttributes.WidthPixels / 2) + (whiteCrossThickness / 2); x++)
            {
                for (int y = 0; y < FlagAttributes.HeightPixels; y++)
                {
                    flag[x, y] = red;
                }
            }

            return flag;
        }

        /// <summary>
        /// Draws a diamond into a separate all-null overlay, so cells outside it stay null and
        /// AddOverlayToFlag leaves the background there. It then overlays a centered circle drawn
        /// with a null background.
        /// </summary>
        public static string[,] GenerateBrazilTypeFlag(string background, string circle, string rombus)
        {
            string[,] flag = BaseFlagGenerator.GenerateSingleColorFlag(background);
            string[,] overlayRombus = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            int centerX = FlagAttributes.WidthPixels / 2;
            int centerY = FlagAttributes.HeightPixels / 2;
            int maxSize = FlagAttributes.WidthPixels / 3;
            int maxSize2 = FlagAttributes.HeightPixels / 3;

            // Rombus in the middle
            for (int y = 0; y < FlagAttributes.HeightPixels; y++)
            {
                for (int x = 0; x < FlagAttributes.WidthPixels; x++)
                {
                    // Cross-multiplied form of |dx|/20 + |dy|/10 ≤ 1 that avoids division: the
                    // half-width is WidthPixels/3 = 20 and the half-height HeightPixels/3 = 10.
                    // The diamond therefore reaches x 10..50 on row 15 and y 5..25 on column 30.
                    // For example, (40, 20) gives 10·10 + 5·20 = 200 ≤ 200 and is inside.
                    if ((Math.Abs(centerX - x) * maxSize2) + (Math.Abs(centerY - y) * maxSize) <= (maxSize * maxSize2))
                    {
                        overlayRombus[x, y] = rombus;
                    }
                }
            }

            FlagAttributes.AddOverlayToFlag(flag, overlayRombus);
            // Round circle in the center of the rombus
            FlagAttributes.AddOverlayToFlag(flag, ShapeFlagGenerator.GenerateMiddleCircleFlag(circle, null));

            return flag;
        }

        /// <summary>
        /// A null backgroundColor keeps the fresh grid, whose cells are null, so the result can act
        /// as an overlay; otherwise the grid is replaced by a filled one. The method then draws a
        /// disc of radius Min(width, height)/6 = 5 split between two colors, plus two small dots on
        /// the vertical axis in the opposite colors.
        /// </summary>
        public static string[,] GenerateSouthKoreanFlag(string yinColor1, string yinColor2, string trigramColor, string backgroundColor)
        {
            int width = FlagAttributes.WidthPixels;
            int height = FlagAttributes.HeightPixels;
            string[,] flag = new string[width, height];

            if (backgroundColor != null)
            {
                flag = BaseFlagGenerator.GenerateSingleColorFlag(backgroundColor);
            }

            // Taegeuk symbol in the center
            int centerX = width / 2;
            int centerY = height / 2;
            int taegeukSize = Math.Min(width, height) / 6;

            for (int i = -taegeukSize; i <= taegeukSize; i++)
            {
                for (int j = -taegeukSize; j <= taegeukSize; j++)
                {
                    if (i * i + j * j <= taegeukSize * taegeukSize)
                    {
                        int x = centerX + j;
                        int y = centerY + i;

                        if (x >= 0 && x < width && y >= 0 && y < height)
                        {
                            // Cells with lower y than the center, plus the center row's left half
                            // including the center itself, take yinColor1; the rest take
                            // yinColor2. This gives a straight split through the middle row.
                            if (i < 0 || (i == 0 && j <= 0))
                            {
                                flag[x, y] = yinColor1;
                            }
                            else
                            {
                                flag[x, y] = yinColor2;
                            }
                        }
                    }
                }
            }

            // Draw small circles inside the Taegeuk symbol representing the yin-yang
            int smallCircleRadius = taegeukSize / 3;

            for (int i = -smallCircleRadius; i <= smallCircleRadius; i++)
            {
                for (int j = -smallCircleRadius; j <= smallCircleRadius; j++)
                {
                    if (i * i + j * j <= smallCircleRadius * smallCircleRadius)
                    {
                        // Yin small circle
                        int x = centerX + j;
                        // The dot centers sit half the disc radius from the center: at size 5,
                        // rows 15 - 2 = 13 and 15 + 2 = 17. Radius 1 admits only offsets with i² +
                        // j² ≤ 1, so each dot is a plus shape of 5 cells.
                        int y = centerY - taegeukSize / 2 + i;

                        if (x >= 0 && x < width && y >= 0 && y < height)
                        {
                            flag[x, y] = yinColor2;
                        }

                        // Yang small circle
                        x = centerX + j;
                        y = centerY + taegeukSize / 2 + i;

                        if (x >= 0 && x < width && y >= 0 && y < height)
                        {
                            flag[x, y] = yinColor1;
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Starts from GenerateSingleColorFlag with a null color and draws two right triangles
        /// stacked vertically at the left edge, each with a borderColor outline and an insideColor
        /// fill.
        /// </summary>
        public static string[,] GenerateNepalTypeFlag(string insideColor, string borderColor)
        {
            string[,] result = BaseFlagGenerator.GenerateSingleColorFlag(null);
            int width = FlagAttributes.WidthPixels / 2;

            // Local function that shares result and width with the enclosing method. Here x is the
            // row offset and y the column offset. Row x covers columns 0 through
            // x·width/HeightPixels, which at 60 by 30 is 0..x, so each row is one column wider
            // than the last. Cells in the left column, on the slanted edge or in the last row get
            // the border color; for example, row 3 paints columns 0 and 3 with the border and
            // columns 1..2 with the inside.
            void DrawTriangle(int startX, int startY, int triangleHeight, string borderColor1, string insideColor2)
            {
                for (int x = 0; x < triangleHeight; x++)
                {
                    for (int y = 0; y <= (x * width) / FlagAttributes.HeightPixels; y++)
                    {
                        if (startX + y < width && startY + x < FlagAttributes.HeightPixels)
                        {
                            if (y == (x * width) / FlagAttributes.HeightPixels || x == triangleHeight - 1 || y == 0)
                            {
                                result[startX + y, startY + x] = borderColor1;
                            }
                            else
                            {
                                result[startX + y, startY + x] = insideColor2;
                            }
                        }
                    }
                }
            }

            // At height 30 both triangles are 15 rows tall, the first on rows 0..14 and the second
            // on rows 15..29, each widening from 1 to 15 columns. At these sizes the width check
            // in DrawTriangle never triggers.
            int triangleHeight1 = FlagAttributes.HeightPixels / 2;
            int triangleHeight2 = FlagAttributes.HeightPixels;
            DrawTriangle(0, 0, triangleHeight1, borderColor, insideColor);
            DrawTriangle(0, triangleHeight1, triangleHeight2 - triangleHeight1, borderColor, insideColor);

            return result;
        }
    }
}
