/*
 * An owner-drawn TabControl. Each tab header is filled, outlined, and given its ImageList icon
 * centred, or its text when there is no image for its ImageKey. The selected tab uses BaseColor
 * and the others use the system control colour, with BorderColor outlining every tab. Changing
 * either colour invalidates the control so the headers repaint; ArrowColor is only stored.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.TabControlExt
{
    /// <summary>
    /// 自绘选项卡:选中的卡片用 BaseColor 填充,卡片边框用 BorderColor,卡片只画图标(文字见 ToolTipText)
    /// </summary>
    public class TabControlExt : TabControl
    {
        #region 字段

        private Color _bordercolor = SystemColors.ControlDark;
        private Color _basecolor = SystemColors.Highlight;
        private Color _arrowcolor = SystemColors.ControlText;

        #endregion

        public TabControlExt()
        {
            // OwnerDrawFixed makes the control raise OnDrawItem for every tab header; without it
            // the drawing below never runs.
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        #region 属性

        /// <summary>
        /// 卡片边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return _bordercolor; }
            set { _bordercolor = value; Invalidate(); }
        }

        /// <summary>
        /// 选中卡片的填充颜色
        /// </summary>
        public Color BaseColor
        {
            get { return _basecolor; }
            set { _basecolor = value; Invalidate(); }
        }

        /// <summary>
        /// 卡片过多时滚动箭头的颜色(多行显示时没有滚动箭头)
        /// </summary>
        public Color ArrowColor
        {
            get { return _arrowcolor; }
            set { _arrowcolor = value; }
        }

        #endregion

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabPage page = TabPages[e.Index];
            Rectangle rect = GetTabRect(e.Index);
            Color back = e.Index == SelectedIndex ? _basecolor : SystemColors.Control;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            ControlPaint.DrawBorder(e.Graphics, rect, _bordercolor, ButtonBorderStyle.Solid);
            // Only ImageKey is checked. A tab with no key or an unknown key falls back to its
            // Text, drawn centred in the control's Font and ForeColor.
            if (ImageList != null && ImageList.Images.ContainsKey(page.ImageKey))
            {
                Image image = ImageList.Images[page.ImageKey];
                // Centring example: a 16×16 icon in a 40×24 tab at (0, 2) is drawn at (12, 6), at
                // the icon's own size.
                e.Graphics.DrawImage(image, rect.X + (rect.Width - image.Width) / 2, rect.Y + (rect.Height - image.Height) / 2, image.Width, image.Height);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, page.Text, Font, rect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            base.OnDrawItem(e);
        }
    }
}
