/*
 * A tooltip-like bubble: a borderless multiline text box on an info-coloured control whose shape
 * is a rounded box with an upward arrow near the top left. Setting TipText measures the text
 * wrapped at MAXWIDTH, resizes the text box and the control around it, and clips the control to
 * that shape. OnPaint strokes the same outline in BorderColor. The size and Region change only
 * when TipText is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.PopupControlHost
{
    /// <summary>
    /// 提示小气泡：带指向上方箭头的圆角框
    /// </summary>
    public partial class RegionTip : UserControl
    {
        /// <summary>
        /// 箭头高度
        /// </summary>
        private const int ARROW = 8;

        /// <summary>
        /// 提示文字最大宽度
        /// </summary>
        private const int MAXWIDTH = 240;

        private Color _bordercolor = Color.Gray;

        public RegionTip()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return _bordercolor; }
            set
            {
                _bordercolor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 提示文字是否只读
        /// </summary>
        public bool ReadOnly
        {
            get { return this.txtTip.ReadOnly; }
            set { this.txtTip.ReadOnly = value; }
        }

        /// <summary>
        /// 提示文字，按文字调整大小和外形
        /// </summary>
        public string TipText
        {
            get { return this.txtTip.Text; }
            set
            {
                this.txtTip.Text = value;
                // A height of 0 with WordBreak lets the text wrap at MAXWIDTH and grow downward.
                // The text box gets 4 and 2 pixels of slack, and the control adds 12 across and
                // ARROW + 10 down. Example: text measuring 100×15 gives a 104×17 text box and a
                // 116×35 control.
                Size size = TextRenderer.MeasureText(value, this.txtTip.Font, new Size(MAXWIDTH, 0), TextFormatFlags.WordBreak);
                this.txtTip.Size = new Size(size.Width + 4, size.Height + 2);
                this.Size = new Size(this.txtTip.Width + 12, this.txtTip.Height + ARROW + 10);
                // The Region clips the control, child text box included, to the bubble outline, so
                // the corners and the area beside the arrow are not shown.
                this.Region = new Region(TipPath(this.Width, this.Height));
            }
        }
        #endregion

        /// <summary>
        /// 气泡外形：上方左侧的箭头和圆角框
        /// </summary>
        private static GraphicsPath TipPath(int width, int height)
        {
            GraphicsPath path = new GraphicsPath();
            int r = 6;
            // The arrow's tip sits at x 18 on the top edge and its base spans x 12 to 24 at y
            // ARROW. The box itself starts at y ARROW, so the top ARROW pixels hold only the
            // arrow. Arcs of diameter r run clockwise from the top-right corner. The -1 keeps the
            // right and bottom edges inside the control, and CloseFigure joins the last arc back
            // to the arrow's base.
            path.AddLine(12, ARROW, 18, 0);
            path.AddLine(18, 0, 24, ARROW);
            path.AddArc(width - r - 1, ARROW, r, r, 270, 90);
            path.AddArc(width - r - 1, height - r - 1, r, r, 0, 90);
            path.AddArc(0, height - r - 1, r, r, 90, 90);
            path.AddArc(0, ARROW, r, r, 180, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Antialiasing smooths the arrow and arcs; the outline is rebuilt from the current
            // size on every paint, so it follows each TipText resize.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(_bordercolor))
            {
                e.Graphics.DrawPath(pen, TipPath(this.Width, this.Height));
            }
        }
    }
}
