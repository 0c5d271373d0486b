namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// IRichEditOle.GetObject 要取得的接口
    /// </summary>
    public enum GETOBJECTOPTIONS
    {
        REO_GETOBJ_ALL_INTERFACES = 7
    }
}
