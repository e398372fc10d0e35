/*
 * Draws plus-shaped crosses onto string[,] grids indexed [x, y]. GenerateMiddleCrossFlag is the
 * shared drawer. GenerateCenteredCrossFlag only picks a thickness and a length that spans the
 * grid, and the Swiss and British layouts in CountrySpecificFlagGenerator call these two.
 * GenerateScandinavianCrossFlag draws its own off-center cross.
 */
namespace RalraZo.Flags
{
    public static class CrossFlagGenerator
    {
        /// <summary>
        /// A null backgroundColor leaves unset cells null, so the result can be merged with
        /// AddOverlayToFlag. Both bars run inclusively from center - n/2 to center + n/2, so an
        /// even thickness or length paints one extra pixel: thickness 6 at 60 by 30 covers columns
        /// 27..33, which is 7 pixels. Cells outside the grid are skipped, so oversized lengths are
        /// clipped.
        /// </summary>
        public static string[,] GenerateMiddleCrossFlag(string crossColor, string backgroundColor, int crossBarThickness , int crossBarLength)
        {
            // Create an empty flag filled with the background color
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            if (backgroundColor != null)
            {
                flag = BaseFlagGenerator.GenerateSingleColorFlag(backgroundColor);
            }

            // Calculate the center of the flag
            int centerX = FlagAttributes.WidthPixels / 2;
            int centerY = FlagAttributes.HeightPixels / 2;

            // Draw the vertical bar of the cross
            for (int x = centerX - crossBarThickness / 2; x <= centerX + crossBarThickness / 2; x++)
            {
                if (x >= 0 && x < FlagAttributes.WidthPixels)
                {
                    for (int y = centerY - crossBarLength / 2; y <= centerY + crossBarLength / 2; y++)
                    {
                        if (y >= 0 && y < FlagAttributes.HeightPixels)
                        {
                            flag[x, y] = crossColor;
                        }
                    }
                }
            }

            // Draw the horizontal bar of the cross
            for (int y = centerY - crossBarThickness / 2; y <= centerY + crossBarThickness / 2; y++)
            {
                if (y >= 0 && y < FlagAttributes.HeightPixels)
                {
                    for (int x = centerX - crossBarLength / 2; x <= centerX + crossBarLength / 2; x++)
                    {
                        if (x >= 0 && x < FlagAttributes.WidthPixels)
                        {
                            flag[x, y] = crossColor;
                        }
                    }
                }
            }

            return flag;
        }

        public static string[,] GenerateCenteredCrossFlag(string crossColor, string backgroundColor, int? crossBarThickness = null)
        {
            // Default thickness if not provided
            if (crossBarThickness == null)
            {
                crossBarThickness = Math.Max(1, FlagAttributes.WidthPixels / 10);
            }

            // Length of the bars of the cross
            int vertBarLength = Math.Max(1, FlagAttributes.WidthPixels);

            // Call the main function with calculated parameters
            return GenerateMiddleCrossFlag(crossColor, backgroundColor, crossBarThickness.Value, vertBarLength);
        }

        /// <summary>
        /// Fills the background with no null check, then draws bars with exclusive upper bounds, so
        /// each bar is exactly thickness pixels wide, unlike the inclusive bars of
        /// GenerateMiddleCrossFlag. At 60 by 30 the thickness is 5, the vertical bar covers columns
        /// 20..24 and the horizontal bar covers rows 13..17.
        /// </summary>
        public static string[,] GenerateScandinavianCrossFlag(string crossColor, string backgroundColor)
        {
            // Create an empty flag filled with the background color
            string[,] flag = new string[FlagAttributes.WidthPixels, FlagAttributes.HeightPixels];
            for (int y = 0; y < FlagAttributes.HeightPixels; y++)
            {
                for (int x = 0; x < FlagAttributes.WidthPixels; x++)
                {
                    flag[x, y] = backgroundColor;
                }
            }

            // Calculate the position and thickness of the crosses
            int thickness = Math.Max(1, FlagAttributes.WidthPixels / 12);
            int verticalCrossX = FlagAttributes.WidthPixels / 3;
            int horizontalCrossY = FlagAttributes.HeightPixels / 2 - thickness / 2;

            // Draw the vertical cross
            for (int x = verticalCrossX; x < verticalCrossX + thickness; x++)
            {
                if (x >= 0 && x < FlagAttributes.WidthPixels)
                {
                    for (int y = 0; y < FlagAttributes.HeightPixels; y++)
                    {
                        flag[x, y] = crossColor;
                    }
                }
            }

            // Draw the horizontal cross
            for (int y = horizontalCrossY; y < horizontalCrossY + thickness; y++)
            {
                if (y >= 0 && y < FlagAttributes.HeightPixels)
                {
                    for (int x = 0; x < FlagAttributes.WidthPixels; x++)
                    {
                        flag[x, y] = crossColor;
                    }
                }
            }

            return flag;
        }
    }
}
