/*
 * Draws a diagonal X and a centered disc onto string[,] grids indexed [x, y]. A null background
 * leaves unset cells null, so the result can be layered with AddOverlayToFlag, as the British and
 * Brazil layouts in CountrySpecificFlagGenerator do.
 */
namespace RalraZo.Flags
{
    public static class ShapeFlagGenerator
    {
        /// <summary>
        /// Walks i along the longer side and maps it to y = i·Height/max(Width, Height) + j,
        /// drawing one diagonal at x = i and its mirror at x = Width - 1 - i. At 60 by 30, i = 10
        /// gives y = 5 and paints (10, 5) and (49, 5). The offset j spreads each point vertically
        /// from -t/2 to t/2, so thickness 6 yields strokes 7 pixels tall. Points that map outside
        /// the grid are skipped.
        /// </summary>
        public static string[,] GenerateMiddleXFlag(string crossColor, string backgroundColor, int crossBarThickness)
        {
            // Create an empty flag filled with the background color
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];

            if (backgroundColor != null)
            {
                flag = BaseFlagGenerator.GenerateSingleColorFlag(backgroundColor);
            }

            // Draw the X shape
            for (int i = 0; i < Math.Max(FlagAttributes.WidthPixels, FlagAttributes.HeightPixels); i++)
            {
                for (int j = -crossBarThickness / 2; j <= crossBarThickness / 2; j++)
                {
                    int x = i;
                    int y = i * FlagAttributes.HeightPixels / Math.Max(FlagAttributes.WidthPixels, FlagAttributes.HeightPixels) + j;

                    if (x >= 0 && x < FlagAttributes.WidthPixels && y >= 0 && y < FlagAttributes.HeightPixels)
                    {
                        flag[x, y] = crossColor;
                    }

                    x = FlagAttributes.WidthPixels - 1 - i;
                    y = i * FlagAttributes.HeightPixels / Math.Max(FlagAttributes.WidthPixels, FlagAttributes.HeightPixels) + j;

                    if (x >= 0 && x < FlagAttributes.WidthPixels && y >= 0 && y < FlagAttributes.HeightPixels)
                    {
                        flag[x, y] = crossColor;
                    }
                }
            }

            return flag;
        }

        public static string[,] GenerateMiddleCircleFlag(string circleColor, string backgroundColor)
        {
            // Create an empty flag filled with the background color
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            if (backgroundColor != null)
            {
                flag = BaseFlagGenerator.GenerateSingleColorFlag(backgroundColor);
            }

            // Calculate the center and radius of the circle
            int centerX = FlagAttributes.WidthPixels / 2;
            int centerY = FlagAttributes.HeightPixels / 2;
            // At 60 by 30 the radius is 5, so the disc is centered on (30, 15) and covers the
            // offsets with i² + j² ≤ 25 inside an 11 by 11 box.
            int radius = Math.Min(FlagAttributes.WidthPixels, FlagAttributes.HeightPixels) / 6; // Adjust the divisor for smaller circle

            // Draw the circle
            for (int i = -radius; i <= radius; i++)
            {
                for (int j = -radius; j <= radius; j++)
                {
                    if (j * j + i * i <= radius * radius)
                    {
                        int x = centerX + j;
                        int y = centerY + i;

                        if (x >= 0 && x < FlagAttributes.WidthPixels && y >= 0 && y < FlagAttributes.HeightPixels)
                        {
                            flag[x, y] = circleColor;
                        }
                    }
                }
            }
            return flag;
        }
    }
}
