/*
 * Converts between Color and an integer holding red in the low byte, green in the next byte and
 * blue in the third.
 */
using System.Drawing;


namespace Soldetia.Common
{
    public class ColorHelper
    {
        public Color RGB(int color)
        {
            // For 0x563412 this yields R=0x12, G=0x34, B=0x56.
            int r=0xFF   & color;
            int g =0xFF00 & color;
            g>>= 8;
            int b =0xFF0000 & color;
            b >>= 16;
            return Color.FromArgb(r, g, b);
        }
        public uint ParseRGB(Color color)
        {
            uint iR = color.R;
            uint iG = color.G;
            uint iB = color.B;
            return (iB << 16 | (ushort)(iG << 8| iR));
        }
    }
}
