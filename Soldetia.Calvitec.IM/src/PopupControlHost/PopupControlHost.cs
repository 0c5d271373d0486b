/*
 * Wraps any control in a ToolStripDropDown so it appears as a popup that closes when the user
 * clicks elsewhere. The constructor gives the dropdown one ToolStripControlHost item and sizes
 * both to the content with no padding, so the popup is exactly the control. When ChangeRegion is
 * set, the content's Region is copied onto the popup just before each opening. Show(Control)
 * anchors the popup below a reference control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.PopupControlHost
{
    /// <summary>
    /// 以弹出窗口显示任意控件，点击窗口以外时关闭
    /// </summary>
    public class PopupControlHost : ToolStripDropDown
    {
        private Control _content;
        private bool _changeregion;

        /// <summary>
        /// 构造弹出窗口
        /// </summary>
        /// <param name="content">要显示的控件</param>
        public PopupControlHost(Control content)
        {
            _content = content;

            ToolStripControlHost host = new ToolStripControlHost(content);
            // AutoSize off and zero margin and padding keep the host at exactly content.Size;
            // otherwise the dropdown would add space around the control.
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.Size = content.Size;

            this.Padding = Padding.Empty;
            this.AutoSize = false;
            this.Font = content.Font;
            this.Size = content.Size;
            this.Items.Add(host);
        }

        /// <summary>
        /// 弹出窗口是否采用控件的外形(Region)
        /// </summary>
        public bool ChangeRegion
        {
            get { return _changeregion; }
            set { _changeregion = value; }
        }

        /// <summary>
        /// 显示前按控件设置外形
        /// </summary>
        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            // The Region is read at every opening, so a shape set on the content after
            // construction still applies; the clone gives the popup its own Region object. Without
            // a content Region the popup stays rectangular.
            if (_changeregion && _content.Region != null)
                this.Region = _content.Region.Clone();
            base.OnOpening(e);
        }

        /// <summary>
        /// 在控件下方显示
        /// </summary>
        /// <param name="control">参照控件</param>
        public void Show(Control control)
        {
            // The point is in the reference control's client coordinates, so (0, Height) is its
            // bottom-left corner; a 24-pixel-high button puts the popup's top edge 24 pixels below
            // the button's top.
            this.Show(control, new Point(0, control.Height));
        }
    }
}
