/*
 * Paints horizontal stripes across the full width of a new grid: from an explicit color list, by
 * alternating two colors a given number of times, or in fixed three-stripe proportions. Every
 * method fills every cell, so the results can be used directly or as the base under overlays.
 */
namespace RalraZo.Flags
{
    public static class RowFlagGenerator
    {
        /// <summary>
        /// Splits the height into colors.Length stripes and gives one extra row each to the first
        /// stripes until the remainder is used up. For example, 4 colors at height 30 give 7 rows
        /// each with 2 rows left over, so the heights are 8, 8, 7, 7. An empty array divides by
        /// zero, and more colors than rows leave the later stripes with zero height.
        /// </summary>
        public static string[,] GenerateRowsFlag(string[] colors)
        {
            int rows = colors.Length;
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];

            int rowHeight = FlagAttributes.HeightPixels / rows;
            int remainingRows = FlagAttributes.HeightPixels % rows;

            int currentY = 0;
            for (int i = 0; i < rows; i++)
            {
                // Adjust row height to distribute remaining rows evenly
                int currentRowHeight = rowHeight;
                if (remainingRows > 0)
                {
                    currentRowHeight++;
                    remainingRows--;
                }

                for (int y = currentY; y < currentY + currentRowHeight; y++)
                {
                    for (int x = 0; x < FlagAttributes.WidthPixels; x++)
                    {
                        flag[x, y] = colors[i];
                    }
                }
                currentY += currentRowHeight;
            }
            return flag;
        }

        /// <summary>
        /// Rows use floor(Height/numberOfRows) each, and the last row also takes the leftover rows
        /// at the bottom. For example, 7 rows at height 30 use 4 each and the last takes rows
        /// 24–29. numberOfRows must be greater than 0.
        /// </summary>
        public static string[,] GenerateAlternatingRowsFlag(string color1, string color2, int numberOfRows = 3)
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];

            int rowHeight = FlagAttributes.HeightPixels / numberOfRows;

            for (int row = 0; row < numberOfRows; row++)
            {
                string rowColor = row % 2 == 0 ? color1 : color2;

                int endY = row == numberOfRows - 1 ? FlagAttributes.HeightPixels : (row + 1) * rowHeight;
                for (int y = row * rowHeight; y < endY; y++)
                {
                    for (int x = 0; x < FlagAttributes.WidthPixels; x++)
                    {
                        flag[x, y] = rowColor;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// The color switches at y = Height/4 and y = Height·3/4, so at height 30 the stripes are
        /// rows 0..6, 7..21 and 22..29 (7, 15 and 8 rows).
        /// </summary>
        public static string[,] GenerateThreeRowsFlagSmallerEnds(string color1, string color2, string color3)
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            string currentColor = color1;

            for (int y = 0; y < flag.GetLength(1); y++)
            {
                if (y == (flag.GetLength(1) / 4))
                {
                    currentColor = color2;
                }
                else if (y == (flag.GetLength(1) * 3 / 4))
                {
                    currentColor = color3;
                }

                for (int x = 0; x < flag.GetLength(0); x++)
                {
                    flag[x, y] = currentColor;
                }
            }
            return flag;
        }
        /// <summary>
        /// Reuses the three-color layout with color1 on both ends.
        /// </summary>
        public static string[,] GenerateThreeRowsFlagSmallerEndsAlternating(string color1, string color2)
        {
            return GenerateThreeRowsFlagSmallerEnds(color1, color2, color1);
        }
        /// <summary>
        /// Switches at half and at three quarters of the height, so at 30 rows the stripes are
        /// 0..14, 15..21 and 22..29 (15, 7 and 8 rows).
        /// </summary>
        public static string[,] GenerateThreeRowsFlagLargestFirst(string color1, string color2, string color3)
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            string currentColor = color1;

            for (int y = 0; y < flag.GetLength(1); y++)
            {
                if (y == (flag.GetLength(1) / 2))
                {
                    currentColor = color2;
                }
                else if (y == (flag.GetLength(1) * 3 / 4))
                {
                    currentColor = color3;
                }

                for (int x = 0; x < flag.GetLength(0); x++)
                {
                    flag[x, y] = currentColor;
                }
            }

            return flag;
        }
    }
}
