/*
 * Builds a Font from a family name, size and four style flags. Regular is zero, so the "style ==
 * Regular" branch and the OR branch set the same bits. The final style is the union of the
 * requested flags, or Regular if none are set.
 */
using System.Drawing;

namespace Soldetia.Common
{
    public class FontHelper
    {
        public static Font GetFont(string FontFamliyName, bool Italic, bool Bold, bool Underline, bool Strikeout, float Size)
        {
          FontStyle style=FontStyle.Regular;
          if(Italic)
            style=FontStyle.Italic;
          if(Bold && style==FontStyle.Regular)
            style=FontStyle.Bold;
          else if(Bold)
            style=style|FontStyle.Bold;
          if(Underline && style==FontStyle.Regular)
            style=FontStyle.Underline;
          else if(Underline)
            style=style|FontStyle.Underline;
          if(Strikeout && style==FontStyle.Regular)
            style=FontStyle.Strikeout;  
          else if(Strikeout)
            style=style|FontStyle.Strikeout;              
          return new Font(FontFamliyName, Size, style);
        }        
    }
}
