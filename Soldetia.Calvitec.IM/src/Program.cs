/*
 * Starts the Windows Forms message loop on frmMain, after enabling visual styles and making GDI
 * text rendering the default for controls.
 */
using System;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点:主窗体构造时先显示登录窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
