/*
 * Holds shared, mutable static appearance values, namely two background colors, a depth value and
 * a ratio, plus a helper that scales a width by that ratio.
 */
using System.Drawing;

namespace SoulLinkMap
{
    public static class BusinessEnvironment
    {
        public static Color BackColorGray = Color.FromArgb(255, 236, 233, 216);
        public static Color BackColorBlue = Color.FromArgb(255, 49, 106, 197);
        public static float GoldRate = 1.618034f;
        public static int LocationParentDepth = 100;
        public static string OfficialHomepageAddress = "http://homepage.example/";

        /// <summary>
        /// Divides width by GoldRate, so a width of 161.8034 gives a height of about 100; changing
        /// the static GoldRate changes every later result.
        /// </summary>
        public static float GetGoldRateHeight(float width)
        {
            return (width / GoldRate);
        }
    }
}
