using System;

namespace Soldetia.Calvitec.IM.TabControlExt
{
    /// <summary>
    /// 选项卡滚动按钮绘制事件参数(UpDownButtonPaintEventHandler 所用)
    /// </summary>
    public class UpDownButtonPaintEventArgs : EventArgs
    {
    }
}
