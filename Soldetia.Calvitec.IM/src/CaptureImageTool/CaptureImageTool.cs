using System;
using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.CaptureImageTool
{
    /// <summary>
    /// 截图：全屏显示屏幕快照，用户拖出的矩形区域在确定(OK)后由 Image 返回；右键或 Esc 取消
    /// </summary>
    public partial class CaptureImageTool : Form
    {
        private Bitmap _screen;
        private Point _start;
        private Rectangle _selection = Rectangle.Empty;
        private bool _selecting;
        private Image _image;

        public CaptureImageTool()
        {
            InitializeComponent();

            Rectangle bounds = SystemInformation.VirtualScreen;
            _screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(_screen))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            this.Bounds = bounds;
            this.BackgroundImage = _screen;
        }

        #region 属性
        /// <summary>
        /// 选择区域时的光标
        /// </summary>
        public Cursor SelectCursor
        {
            get { return this.Cursor; }
            set { this.Cursor = value; }
        }

        /// <summary>
        /// 选中区域的图片
        /// </summary>
        public Image Image
        {
            get { return _image; }
        }
        #endregion

        #region 鼠标和键盘
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (e.Button == MouseButtons.Left)
            {
                _selecting = true;
                _start = e.Location;
                _selection = new Rectangle(e.Location, Size.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_selecting)
                return;
            _selection = Rectangle.FromLTRB(Math.Min(_start.X, e.X), Math.Min(_start.Y, e.Y), Math.Max(_start.X, e.X), Math.Max(_start.Y, e.Y));
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_selecting || e.Button != MouseButtons.Left)
                return;
            _selecting = false;
            _selection.Intersect(new Rectangle(Point.Empty, _screen.Size));
            if (_selection.Width == 0 || _selection.Height == 0)
                return;
            _image = _screen.Clone(_selection, _screen.PixelFormat);
            this.DialogResult = DialogResult.OK;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_selection.Width > 0 && _selection.Height > 0)
            {
                e.Graphics.DrawRectangle(Pens.Red, _selection.X, _selection.Y, _selection.Width - 1, _selection.Height - 1);
            }
        }
    }
}
