using System;

namespace Soldetia.Calvitec.IM.ToolStripExt
{
    /// <summary>
    /// 图片尺寸将要改变事件参数(ImageSizeChangingEventHandler 所用)
    /// </summary>
    public class ImageSizeChangingEventArgs : EventArgs
    {
    }
}
