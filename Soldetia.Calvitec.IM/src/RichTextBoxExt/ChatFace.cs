using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// 插入消息框的表情：表情文件名及其在消息文字中的位置
    /// </summary>
    public class ChatFace
    {
        private string _facename;
        private int _selectindex;

        /// <summary>
        /// 构造表情
        /// </summary>
        /// <param name="faceName">表情文件名(Face目录内)</param>
        /// <param name="isFace">是否为表情(本类不用)</param>
        /// <param name="pictureBox">显示表情的图片框(本类不用)</param>
        /// <param name="selectIndex">在消息文字中的位置</param>
        public ChatFace(string faceName, bool isFace, PictureBox pictureBox, int selectIndex)
        {
            _facename = faceName;
            _selectindex = selectIndex;
        }

        /// <summary>
        /// 表情文件名
        /// </summary>
        public string FaceName
        {
            get { return _facename; }
        }

        /// <summary>
        /// 在消息文字中的位置
        /// </summary>
        public int SelectIndex
        {
            get { return _selectindex; }
            set { _selectindex = value; }
        }
    }
}
