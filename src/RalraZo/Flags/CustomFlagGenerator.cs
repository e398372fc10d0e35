/*
 * Composes flags either from RowFlagGenerator stripes plus a corner block or a column, or from
 * four color quadrants. The row-based methods paint over a row flag, either directly or through an
 * all-null overlay merged by AddOverlayToFlag.
 */
namespace RalraZo.Flags
{
    public static class CustomFlagGenerator
    {
        public static string[,] GenerateStripedWithSquareFlag(string topRowColor, string nextRowColor, int numberOfRows, string squareColor, double squareHeightPercentage, double squareWidthPercentage)
        {
            // Generate a custom flag appearance for Saint Martin and Sint Maarten
            string[,] flag = RowFlagGenerator.GenerateAlternatingRowsFlag(topRowColor, nextRowColor, numberOfRows);

            // Calculate the size of the square based on the percentage
            int squareHeight = (int)(FlagAttributes.HeightPixels * squareHeightPercentage) / 100;
            // The cast applies to the product before the integer division by 100. A percentage of
            // 45 gives 30·45 = 1350 → 13 rows and 60·45 = 2700 → 27 columns, with the block
            // starting at cell (0, 0). Percentages above 100 are clipped by the bounds check in
            // the loop.
            int squareWidth = (int)(FlagAttributes.WidthPixels * squareWidthPercentage) / 100;

            // Add the square in the corner
            for (int i = 0; i < squareHeight; i++)
            {
                for (int j = 0; j < squareWidth; j++)
                {
                    if (j < FlagAttributes.WidthPixels && i < FlagAttributes.HeightPixels)
                        flag[j, i] = squareColor;
                }
            }

            return flag;
        }

        /// <summary>
        /// Splits the grid at middleX = 30 and middleY = 15. Because the tests are x &lt; middleX
        /// and y &lt; middleY, odd dimensions give the extra column or row to the right or bottom
        /// quadrants.
        /// </summary>
        public static string[,] GenerateTwoRowsTwoColumnsFlag(string topLeftColor, string topRightColor, string bottomLeftColor, string bottomRightColor)
        {
            int widthPixels = FlagAttributes.WidthPixels;
            int heightPixels = FlagAttributes.HeightPixels;

            // Create a 2D array to represent the flag
            string[,] flag = new string[widthPixels, heightPixels];

            // Calculate the dimensions of each quadrant
            int middleX = widthPixels / 2;
            int middleY = heightPixels / 2;

            // Generate the flag
            for (int y = 0; y < heightPixels; y++)
            {
                for (int x = 0; x < widthPixels; x++)
                {
                    // Top Left Quadrant
                    if (x < middleX && y < middleY)
                        flag[x, y] = topLeftColor;

                    // Top Right Quadrant
                    else if (x >= middleX && y < middleY)
                        flag[x, y] = topRightColor;

                    // Bottom Left Quadrant
                    else if (x < middleX && y >= middleY)
                        flag[x, y] = bottomLeftColor;

                    // Bottom Right Quadrant
                    else
                        flag[x, y] = bottomRightColor;
                }
            }
            return flag;
        }

        public static string[,] GenerateThreeRowsOneColumnFlag(string rowColor1, string rowColor2, string rowColor3, string columnColor)
        {
            string[,] flag = RowFlagGenerator.GenerateRowsFlag([rowColor1, rowColor2, rowColor3]);
            string[,] columnOverlay = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];

            // At width 60 the column covers x 0..14 over all rows. The rest of the overlay stays
            // null, so AddOverlayToFlag changes only those cells and keeps the three 10-row
            // stripes elsewhere.
            int columnWidth = FlagAttributes.WidthPixels / 4;

            for (int y = 0; y < FlagAttributes.HeightPixels; y++)
            {
                for (int x = 0; x < columnWidth; x++)
                {
                    columnOverlay[x, y] = columnColor;
                }
            }

            FlagAttributes.AddOverlayToFlag(flag, columnOverlay);
            return flag;
        }
    }
}
