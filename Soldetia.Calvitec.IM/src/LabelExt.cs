using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 边框为 BorderStyle.FixedSingle 时以 BorderColor 画边框的标签
    /// </summary>
    public class LabelExt : Label
    {
        private Color _bordercolor = Color.Black;

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return _bordercolor; }
            set { _bordercolor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, _bordercolor, ButtonBorderStyle.Solid);
            }
        }
    }
}
