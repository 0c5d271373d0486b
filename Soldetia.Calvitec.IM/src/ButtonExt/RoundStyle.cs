namespace Soldetia.Calvitec.IM.ButtonExt
{
    /// <summary>
    /// 按钮圆角样式
    /// </summary>
    public enum RoundStyle
    {
        /// <summary>直角</summary>
        None,
        /// <summary>四角圆角</summary>
        All
    }
}
