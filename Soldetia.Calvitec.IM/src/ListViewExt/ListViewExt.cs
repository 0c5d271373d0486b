using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.ListViewExt
{
    /// <summary>
    /// 自绘列表(OwnerDraw):列头用 HeadColor,行背景在 BackColor 与 RowBackColor2 间交替,选中行用 SelectedColor,
    /// 边框为 BorderStyle.FixedSingle 时以 BorderColor 绘制
    /// </summary>
    public class ListViewExt : ListView
    {
        #region 字段

        private Color _bordercolor = Color.Black;
        private Color _rowbackcolor2 = Color.White;
        private Color _selectedcolor = SystemColors.Highlight;
        private Color _headcolor = SystemColors.Control;

        #endregion

        #region 属性

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return _bordercolor; }
            set { _bordercolor = value; Invalidate(); }
        }

        /// <summary>
        /// 奇数行背景色(偶数行为 BackColor)
        /// </summary>
        public Color RowBackColor2
        {
            get { return _rowbackcolor2; }
            set { _rowbackcolor2 = value; Invalidate(); }
        }

        /// <summary>
        /// 选中行背景色
        /// </summary>
        public Color SelectedColor
        {
            get { return _selectedcolor; }
            set { _selectedcolor = value; Invalidate(); }
        }

        /// <summary>
        /// 列头背景色
        /// </summary>
        public Color HeadColor
        {
            get { return _headcolor; }
            set { _headcolor = value; Invalidate(); }
        }

        #endregion

        #region 绘制

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(_headcolor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, e.Header.Text, Font, Rectangle.Inflate(e.Bounds, -3, 0), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // 详细信息视图由 OnDrawSubItem 逐格绘制
            if (View != View.Details)
            {
                DrawCell(e.Graphics, e.Item, e.ItemIndex, e.Bounds, e.Item.Text, true);
            }
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            DrawCell(e.Graphics, e.Item, e.ItemIndex, e.Bounds, e.SubItem.Text, e.ColumnIndex == 0);
            base.OnDrawSubItem(e);
        }

        /// <summary>
        /// 画一格:背景、(首列)图标和文字
        /// </summary>
        private void DrawCell(Graphics g, ListViewItem item, int index, Rectangle bounds, string text, bool withImage)
        {
            Color back = item.Selected ? _selectedcolor : (index % 2 == 0 ? BackColor : _rowbackcolor2);
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, bounds);
            }
            int left = bounds.Left + 2;
            if (withImage && SmallImageList != null)
            {
                if (item.ImageIndex >= 0 && item.ImageIndex < SmallImageList.Images.Count)
                {
                    Image image = SmallImageList.Images[item.ImageIndex];
                    g.DrawImage(image, left, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    left += image.Width + 2;
                }
            }
            Rectangle textBounds = new Rectangle(left, bounds.Top, bounds.Right - left, bounds.Height);
            TextRenderer.DrawText(g, text, item.Font, textBounds, item.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT 之后在客户区边缘画边框
            if (m.Msg == 0x000F && BorderStyle == BorderStyle.FixedSingle)
            {
                using (Graphics g = CreateGraphics())
                {
                    ControlPaint.DrawBorder(g, ClientRectangle, _bordercolor, ButtonBorderStyle.Solid);
                }
            }
        }

        #endregion
    }
}
