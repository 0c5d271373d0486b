using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.Emotion
{
    /// <summary>
    /// 表情面板中的一个表情：Text 为表情文件名，Image 为表情图片
    /// </summary>
    public class EmotionItem : PictureBox
    {
        /// <summary>
        /// 构造表情
        /// </summary>
        /// <param name="fileName">表情文件名</param>
        /// <param name="image">表情图片</param>
        public EmotionItem(string fileName, Image image)
        {
            this.Text = fileName;
            this.Image = image;
            this.Size = new Size(28, 28);
            this.Margin = new Padding(1);
            this.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = Color.White;
            this.Cursor = Cursors.Hand;
        }
    }
}
