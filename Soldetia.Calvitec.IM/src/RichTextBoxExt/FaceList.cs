using System.Collections.Generic;

namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// 将要发送的表情集合
    /// </summary>
    public class FaceList : List<ChatFace>
    {
    }
}
