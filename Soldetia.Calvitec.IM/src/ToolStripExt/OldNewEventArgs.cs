using System;

namespace Soldetia.Calvitec.IM.ToolStripExt
{
    /// <summary>
    /// 新旧值改变事件参数(OldNewEventHandler 所用)
    /// </summary>
    public class OldNewEventArgs<T> : EventArgs
    {
    }
}
