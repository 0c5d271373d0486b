using System.Windows.Forms;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 窗体激活提示
    /// </summary>
    public static class FormActivation
    {
        /// <summary>
        /// 闪烁窗体标题栏和任务栏按钮以提示用户
        /// </summary>
        /// <param name="form">要闪烁的窗体</param>
        public static void FlashWindow(Form form)
        {
            frmMain.FlashWindow(form.Handle, true);
        }
    }
}
