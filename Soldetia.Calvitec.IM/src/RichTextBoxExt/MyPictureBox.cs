/*
 * A PictureBox that carries a settable text position; nothing in this class updates it when the
 * surrounding text changes.
 */
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// 插入消息框的图片，记住插入时的文字位置
    /// </summary>
    public class MyPictureBox : PictureBox
    {
        private int _selectindex;

        /// <summary>
        /// 图片在消息文字中的位置
        /// </summary>
        public int SelectIndex
        {
            get { return _selectindex; }
            set { _selectindex = value; }
        }
    }
}
