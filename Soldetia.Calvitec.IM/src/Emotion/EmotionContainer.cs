using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Soldetia.Calvitec.IM.Emotion
{
    /// <summary>
    /// 表情面板：按表情配置文件列出表情目录内的表情
    /// </summary>
    public class EmotionContainer : FlowLayoutPanel
    {
        /// <summary>
        /// 每行表情个数
        /// </summary>
        private const int COLUMNS = 10;

        private ToolTip _tip = new ToolTip();

        /// <summary>
        /// 点击表情
        /// </summary>
        public event EventHandler<EmotionItemMouseClickEventArgs> ItemClick;

        /// <summary>
        /// 读取表情配置文件(Face 结点的 File、Tip 属性)并列出表情
        /// </summary>
        /// <param name="folder">表情目录</param>
        /// <param name="xmlFile">表情配置文件名</param>
        public EmotionContainer(string folder, string xmlFile)
        {
            this.BackColor = Color.White;
            this.Padding = new Padding(2);
            this.Margin = new Padding(0);

            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(Path.Combine(folder, xmlFile));
            foreach (XmlNode node in document.GetElementsByTagName("Face"))
            {
                string fileName = node.Attributes["File"].Value;
                EmotionItem item = new EmotionItem(fileName, Image.FromFile(Path.Combine(folder, fileName)));
                if (node.Attributes["Tip"] != null)
                    _tip.SetToolTip(item, node.Attributes["Tip"].Value);
                item.MouseClick += (object sender, MouseEventArgs e) =>
                {
                    if (ItemClick != null)
                        ItemClick(this, new EmotionItemMouseClickEventArgs(item));
                };
                this.Controls.Add(item);
            }

            int rows = (this.Controls.Count + COLUMNS - 1) / COLUMNS;
            this.Size = new Size(COLUMNS * 30 + 4, Math.Max(rows, 1) * 30 + 4);
        }
    }
}
