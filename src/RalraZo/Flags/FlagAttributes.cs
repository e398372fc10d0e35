/*
 * Holds the fixed grid size shared by every generator, a random color picker, and the layer merge
 * used to stack shapes.
 */
namespace RalraZo.Flags
{
    public class FlagAttributes
    {
        public static readonly int WidthPixels = 60;
        public static readonly int HeightPixels = 30;
        /// <summary>
        /// Palette for the common case of GenerateColor, given as #RRGGBB strings.
        /// </summary>
        private static readonly string[] MostCommon = { "#FF0000", "#FFFF00", "#00CC11", "#0011FF", "#FFFFFF", "#000000" };

        public static string GenerateColor()
        {
            // Only case 0 produces an arbitrary color, formatting a number below 0x1000000 as six
            // uppercase hex digits; every other outcome picks from MostCommon.
            switch (Globals.Rnd.Next(0, 5))
            {
                case 0:
                    return $"#{Globals.Rnd.Next(0x1000000):X6}";
                case 1:
                    return MostCommon[Globals.Rnd.Next(MostCommon.Length)];
                default:
                    return MostCommon[Globals.Rnd.Next(MostCommon.Length)];
            }
        }

        /// <summary>
        /// Modifies baseFlag in place, treating null or empty overlay cells as transparent. The
        /// overlay must be at least as large as baseFlag, because it is indexed over baseFlag's
        /// dimensions.
        /// </summary>
        public static void AddOverlayToFlag(string[,] baseFlag, string[,] overlay)
        {
            int width = baseFlag.GetLength(0);
            int height = baseFlag.GetLength(1);

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (!string.IsNullOrEmpty(overlay[x, y]))
                    {
                        baseFlag[x, y] = overlay[x, y];
                    }
                }
            }
        }


    }
}
