namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// 嵌入对象信息(IRichEditOle.GetObject 填写)
    /// </summary>
    public class REOBJECT
    {
        /// <summary>
        /// 用户数据:插入的控件的 Tag(Tag 不是整数时为 0)
        /// </summary>
        public int dwUser;
    }
}
