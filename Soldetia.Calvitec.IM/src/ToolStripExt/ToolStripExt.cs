/*
 * A ToolStrip whose ImageSize setting maps to a fixed-pixel ImageScalingSize and whose background
 * is painted as a flat colour. It implements IImageProvider but reports no images and no supported
 * sizes, so button images must be assigned from outside. DefaultImageProvider and
 * UseUnknownImageSizeIcon are only stored here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.ToolStripExt
{
    /// <summary>
    /// 按 ImageSize 设置按钮图片尺寸的工具栏
    /// </summary>
    public class ToolStripExt : ToolStrip, IImageProvider
    {
        #region 字段

        private ImageSize _imagesize = ImageSize.Small;
        private IImageProvider _defaultimageprovider;
        private bool _useunknownimagesizeicon = true;

        #endregion

        #region 属性

        /// <summary>
        /// 按钮图片尺寸:Small 16、Medium 24、Large 32、ExtraLarge 48 像素
        /// </summary>
        public ImageSize ImageSize
        {
            get { return _imagesize; }
            set
            {
                _imagesize = value;
                // Any value other than Small, Medium or Large maps to 48. Medium, for example,
                // gives a 24×24 scaling size for the strip's item images.
                int size = value == ImageSize.Small ? 16 : value == ImageSize.Medium ? 24 : value == ImageSize.Large ? 32 : 48;
                ImageScalingSize = new Size(size, size);
            }
        }

        /// <summary>
        /// 按钮没有自己的图片来源时所用的图片来源
        /// </summary>
        public IImageProvider DefaultImageProvider
        {
            get { return _defaultimageprovider; }
            set { _defaultimageprovider = value; }
        }

        /// <summary>
        /// 没有所需尺寸的图片时是否显示"未知尺寸"图标
        /// </summary>
        public bool UseUnknownImageSizeIcon
        {
            get { return _useunknownimagesizeicon; }
            set { _useunknownimagesizeicon = value; }
        }

        #endregion

        /// <summary>
        /// 背景用 BackColor 平涂;透明时用父控件的背景色
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // An opaque BackColor is used as is. A partly transparent one is replaced by the
            // parent's colour, or kept when there is no parent. The base background painting is
            // not called, so no renderer background is drawn.
            Color back = BackColor.A == 255 || Parent == null ? BackColor : Parent.BackColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        #region IImageProvider

        /// <summary>
        /// 工具栏本身不提供图片(按钮图片由窗体从主题设置)
        /// </summary>
        Image IImageProvider.GetImage(ImageSize size)
        {
            // Returning null here, and false for every size below, tells callers that this strip
            // supplies no images of any size.
            return null;
        }

        bool IImageProvider.IsImageSupported(ImageSize size)
        {
            return false;
        }

        #endregion
    }
}
