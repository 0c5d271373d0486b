using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.Emotion
{
    /// <summary>
    /// 表情下拉面板，点击表情后关闭
    /// </summary>
    public class EmotionDropdown : ToolStripDropDown
    {
        private EmotionContainer _container;

        /// <summary>
        /// 构造表情下拉面板
        /// </summary>
        /// <param name="folder">表情目录</param>
        /// <param name="xmlFile">表情配置文件名</param>
        public EmotionDropdown(string folder, string xmlFile)
        {
            _container = new EmotionContainer(folder, xmlFile);
            _container.ItemClick += (object sender, EmotionItemMouseClickEventArgs e) =>
            {
                this.Close();
            };

            ToolStripControlHost host = new ToolStripControlHost(_container);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.Size = _container.Size;

            this.Padding = Padding.Empty;
            this.AutoSize = false;
            this.Size = new Size(_container.Width + 2, _container.Height + 2);
            this.Items.Add(host);
        }

        /// <summary>
        /// 表情面板
        /// </summary>
        public EmotionContainer EmotionContainer
        {
            get { return _container; }
        }

        /// <summary>
        /// 在控件上方显示
        /// </summary>
        /// <param name="control">表情按钮所在的控件</param>
        public void Show(Control control)
        {
            this.Show(control, new Point(0, -this.Height));
        }
    }
}
