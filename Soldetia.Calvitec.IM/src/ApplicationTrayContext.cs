using System;
using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 系统托盘图标:显示主窗体、通讯中闪烁、退出程序
    /// </summary>
    public class ApplicationTrayContext
    {
        #region 变量
        private NotifyIcon _notifyicon = new NotifyIcon();
        private Timer _cycletimer = new Timer();
        private Form _form;
        private Icon _icon;
        private bool _online = true;
        #endregion

        /// <summary>
        /// 构造托盘对象
        /// </summary>
        public ApplicationTrayContext()
        {
            _cycletimer.Interval = 500;
            _cycletimer.Tick += (sender, e) => { _notifyicon.Icon = _notifyicon.Icon == null ? _icon : null; };
            _notifyicon.MouseDoubleClick += (sender, e) => { ShowForm(); };
        }

        #region 属性
        /// <summary>
        /// 托盘提示文字
        /// </summary>
        public string TrayText
        {
            get { return _notifyicon.Text; }
            set { _notifyicon.Text = value; }
        }

        /// <summary>
        /// 用户是否在线(自设离线时为false)
        /// </summary>
        public bool Online
        {
            get { return _online; }
            set { _online = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 以窗体图标显示托盘,双击托盘显示该窗体
        /// </summary>
        /// <param name="form">主窗体</param>
        public void Show(Form form)
        {
            _form = form;
            _icon = form.Icon;
            _notifyicon.Icon = _icon;
            _notifyicon.Visible = true;
        }

        /// <summary>
        /// 开始闪烁托盘图标
        /// </summary>
        public void StartCycleIcons()
        {
            _cycletimer.Start();
        }

        /// <summary>
        /// 停止闪烁托盘图标
        /// </summary>
        /// <param name="showIcon">停止后是否显示图标</param>
        public void StopCycleIcons(bool showIcon)
        {
            _cycletimer.Stop();
            _notifyicon.Icon = showIcon ? _icon : null;
        }

        /// <summary>
        /// 移除托盘图标并结束进程(消息接收线程随之结束)
        /// </summary>
        public void ExitApplication()
        {
            _cycletimer.Stop();
            _notifyicon.Visible = false;
            _notifyicon.Dispose();
            Environment.Exit(0);
        }

        /// <summary>
        /// 显示主窗体
        /// </summary>
        private void ShowForm()
        {
            if (_form == null) return;
            _form.Show();
            _form.WindowState = FormWindowState.Normal;
            _form.Activate();
        }
        #endregion
    }
}
