using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Common;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 窗体基类:读取程序目录下 Theme/Theme.xml 主题配置中的颜色和图片
    /// </summary>
    public class BasicForm : Form
    {
        #region Win32

        [DllImport("user32.dll", EntryPoint = "AnimateWindow")]
        public static extern bool AnimateWindow(IntPtr hWnd, int dwTime, uint dwFlags);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion

        #region 主题

        /// <summary>
        /// 主题配置文档(所有窗体共用,首次使用时读取)
        /// </summary>
        private static XmlDocument _theme;

        /// <summary>
        /// 主题目录(以分隔符结尾)
        /// </summary>
        protected static string ThemePath
        {
            get { return FilePlus.ApplicationPath() + "Theme" + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// 主题图片目录(以分隔符结尾)
        /// </summary>
        protected static string ImagePath
        {
            get { return ThemePath + "Images" + Path.DirectorySeparatorChar; }
        }

        #endregion

        #region 主题颜色

        /// <summary>按钮背景色</summary>
        protected int ButtonBackR, ButtonBackG, ButtonBackB;
        /// <summary>按钮文字颜色</summary>
        protected int ButtonForeR, ButtonForeG, ButtonForeB;
        /// <summary>边框颜色</summary>
        protected int BorderR, BorderG, BorderB;
        /// <summary>内边框颜色</summary>
        protected int InnerBorderR, InnerBorderG, InnerBorderB;
        /// <summary>工具栏按钮背景色</summary>
        protected int StripButtonR, StripButtonG, StripButtonB;
        /// <summary>菜单背景色</summary>
        protected int MenuBackR, MenuBackG, MenuBackB;

        #endregion

        public BasicForm()
        {
            XmlNode color = ReadThemeConfig("color");
            ReadColor(color, "ButtonBack", out ButtonBackR, out ButtonBackG, out ButtonBackB);
            ReadColor(color, "ButtonFore", out ButtonForeR, out ButtonForeG, out ButtonForeB);
            ReadColor(color, "Border", out BorderR, out BorderG, out BorderB);
            ReadColor(color, "InnerBorder", out InnerBorderR, out InnerBorderG, out InnerBorderB);
            ReadColor(color, "StripButton", out StripButtonR, out StripButtonG, out StripButtonB);
            ReadColor(color, "MenuBack", out MenuBackR, out MenuBackG, out MenuBackB);
        }

        /// <summary>
        /// 是否可以拖动边框改变窗体大小
        /// </summary>
        public bool CanResize
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable; }
            set { FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle; }
        }

        /// <summary>
        /// 读取主题配置中的一节(Theme 下的元素),没有时为 null
        /// </summary>
        /// <param name="section">节名称,如 login、chatform</param>
        protected XmlNode ReadThemeConfig(string section)
        {
            if (_theme == null)
            {
                XmlDocument theme = new XmlDocument();
                theme.Load(ThemePath + "Theme.xml");
                _theme = theme;
            }
            return _theme.DocumentElement.SelectSingleNode(section);
        }

        /// <summary>
        /// 读取节点的属性值,节点或属性不存在时为空字符串
        /// </summary>
        protected string ReadAttribute(string name, XmlNode node)
        {
            if (node == null || node.Attributes[name] == null)
                return string.Empty;
            return node.Attributes[name].Value;
        }

        /// <summary>
        /// 读取图片文件,文件不存在时为 null
        /// </summary>
        protected Image LoadImage(string path)
        {
            if (!File.Exists(path))
                return null;
            return Image.FromFile(path);
        }

        /// <summary>
        /// 读取 "R,G,B" 形式的颜色属性
        /// </summary>
        private void ReadColor(XmlNode node, string name, out int r, out int g, out int b)
        {
            string[] rgb = ReadAttribute(name, node).Split(',');
            r = int.Parse(rgb[0]);
            g = int.Parse(rgb[1]);
            b = int.Parse(rgb[2]);
        }
    }
}
