/*
 * Named #rrggbb hex color strings, held as compile-time constants.
 */
namespace LORLARIA.WordReport
{
    /// <summary>
    /// Callers copy these const values in when they compile, so changing one needs those callers
    /// rebuilt.
    /// </summary>
    public static class ColorSet
    {
        public const string DarkBlue = "#000080";
        public const string DarkGray = "#516473";
        public const string Black = "#000000";
        public const string white = "#ffffff";
        public const string Red = "#ff0000";
        public const string Green = "#00b050";
        public const string DarkOrange = "#ffc000";
        public const string Yellow = "#ffff00";
        public const string DarkGreen = "#008000";
    }
}
