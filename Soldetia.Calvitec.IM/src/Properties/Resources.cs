/*
 * Gives typed access to the assembly's embedded images through a single ResourceManager, created
 * on first use. Each property looks up its bitmap by name on every read and casts the result to
 * Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace Soldetia.Calvitec.IM.Properties
{
    /// <summary>
    /// 程序资源(Resources.resx)
    /// </summary>
    internal class Resources
    {
        private static ResourceManager _resourcemanager;

        /// <summary>
        /// 资源管理器
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first access and reused afterwards. The base name must match the full
                // name of the embedded resource set, or lookups fail.
                if (_resourcemanager == null)
                    _resourcemanager = new ResourceManager("Soldetia.Calvitec.IM.Properties.Resources", typeof(Resources).Assembly);
                return _resourcemanager;
            }
        }

        /// <summary>
        /// 图片无法显示时的替代图片
        /// </summary>
        internal static Bitmap ImageError
        {
            get { return (Bitmap)ResourceManager.GetObject("ImageError"); }
        }

        /// <summary>
        /// 资料窗口顶部背景
        /// </summary>
        internal static Bitmap 资料
        {
            get { return (Bitmap)ResourceManager.GetObject("资料"); }
        }

        /// <summary>
        /// 资料窗口标题图标
        /// </summary>
        internal static Bitmap 资料1
        {
            get { return (Bitmap)ResourceManager.GetObject("资料1"); }
        }
    }
}
