using System.Drawing;

namespace MelviDex.Visuals
{
    /// <summary>
    /// The font family of the scale's display digits.
    /// </summary>
    static class FontSvr
    {
        public static readonly FontFamily fontFamily = FontFamily.GenericMonospace;
    }
}
