using System.Drawing;

namespace WelmeriaOK.Extensions
{
    /// <summary>
    /// Extensions of System.Drawing.Color for Word colour values.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// The colour as six hexadecimal digits, red, green and blue (no "#"), e.g. "FF0000"
        /// for red, the form Word's shading fill takes.
        /// </summary>
        public static string ToHex(this Color pColor)
        {
            return pColor.R.ToString("X2") + pColor.G.ToString("X2") + pColor.B.ToString("X2");
        }
    }
}
