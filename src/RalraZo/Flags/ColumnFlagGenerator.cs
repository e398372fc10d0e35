namespace RalraZo.Flags
{
    /// <summary>
    /// Vertical stripe layouts. Column 0 is the hoist side of the flag.
    /// </summary>
    public static class ColumnFlagGenerator
    {
        /// <summary>
        /// Spare columns go one each to the first stripes, as RowFlagGenerator does with rows.
        /// </summary>
        public static string[,] GenerateColumnsFlag(string[] colors)
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            int columnWidth = FlagAttributes.WidthPixels / colors.Length;
            int remainingColumns = FlagAttributes.WidthPixels % colors.Length;

            int currentX = 0;
            for (int i = 0; i < colors.Length; i++)
            {
                int currentColumnWidth = columnWidth + (i < remainingColumns ? 1 : 0);
                for (int x = currentX; x < currentX + currentColumnWidth; x++)
                {
                    for (int y = 0; y < FlagAttributes.HeightPixels; y++)
                    {
                        flag[x, y] = colors[i];
                    }
                }
                currentX += currentColumnWidth;
            }
            return flag;
        }

        /// <summary>
        /// Columns alternate between the two colours, starting with color1.
        /// </summary>
        public static string[,] GenerateAlternatingColumnsFlag(string color1, string color2, int numberOfColumns = 3)
        {
            string[] colors = new string[numberOfColumns];
            for (int i = 0; i < numberOfColumns; i++)
            {
                colors[i] = i % 2 == 0 ? color1 : color2;
            }
            return GenerateColumnsFlag(colors);
        }
    }
}
