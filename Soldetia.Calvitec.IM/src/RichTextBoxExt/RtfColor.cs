namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// RTF 颜色表中的颜色
    /// </summary>
    public enum RtfColor
    {
        Black,
        White
    }
}
