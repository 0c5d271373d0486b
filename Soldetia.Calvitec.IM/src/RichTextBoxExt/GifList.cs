using System.Collections.Generic;

namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// 将要发送的图片集合
    /// </summary>
    public class GifList : List<MyPictureBox>
    {
    }
}
