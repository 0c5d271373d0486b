namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// 消息框中嵌入对象的列表(RichEdit 的 IRichEditOle 中本程序用到的部分;由 RichTextBoxExt 以托管代码实现,
    /// 对象即 InsertControl 插入的控件,按在文字中的位置排列)
    /// </summary>
    public interface IRichEditOle
    {
        /// <summary>
        /// 嵌入对象个数
        /// </summary>
        int GetObjectCount();

        /// <summary>
        /// 读取第 iob 个嵌入对象的信息到 lpreobject
        /// </summary>
        void GetObject(int iob, REOBJECT lpreobject, GETOBJECTOPTIONS flags);
    }
}
