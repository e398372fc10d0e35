namespace RalraZo.Flags
{
    /// <summary>
    /// Whole-flag layouts that the other generators start from.
    /// </summary>
    public static class BaseFlagGenerator
    {
        /// <summary>
        /// Every cell gets the colour; a null colour leaves the cells empty, for use as an overlay.
        /// </summary>
        public static string[,] GenerateSingleColorFlag(string color)
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            for (int x = 0; x < FlagAttributes.WidthPixels; x++)
            {
                for (int y = 0; y < FlagAttributes.HeightPixels; y++)
                {
                    flag[x, y] = color;
                }
            }
            return flag;
        }

        /// <summary>
        /// Each cell gets its own colour from FlagAttributes.GenerateColor.
        /// </summary>
        public static string[,] AllRandomColors()
        {
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            for (int x = 0; x < FlagAttributes.WidthPixels; x++)
            {
                for (int y = 0; y < FlagAttributes.HeightPixels; y++)
                {
                    flag[x, y] = FlagAttributes.GenerateColor();
                }
            }
            return flag;
        }
    }
}
