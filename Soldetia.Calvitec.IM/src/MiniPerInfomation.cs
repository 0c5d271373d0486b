/*
 * A small user card control: each setter writes its value into a label behind a fixed caption
 * prefix, and the PID is also kept so the detail link can report it. Clicking the detail link
 * raises DetailClick with the last PID assigned, or null if UserPID was never set. Only UserPID
 * can be read back; the other properties are write-only and change nothing but their label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 悬停用户节点时显示的用户名片
    /// </summary>
    public partial class MiniPerInfomation : UserControl
    {
        /// <summary>
        /// 单击"详细资料"时触发,参数带用户PID
        /// </summary>
        public event EventHandler<DetailClickEventArgs> DetailClick;

        public MiniPerInfomation()
        {
            InitializeComponent();
            // The handler reads _userPID when the link is clicked, so the event carries the most
            // recently set PID, not the one present at construction.
            lnkDetail.LinkClicked += (sender, e) =>
            {
                if (DetailClick != null) DetailClick(this, new DetailClickEventArgs(_userPID));
            };
        }

        #region 属性
        private string _userPID;
        /// <summary>
        /// 用户PID
        /// </summary>
        public string UserPID
        {
            get { return _userPID; }
            // The raw value is kept for DetailClick while the label shows it prefixed; a null
            // value leaves the label showing only the prefix.
            set { _userPID = value; lblPID.Text = "帐号：" + value; }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string UserPhone
        {
            set { lblPhone.Text = "电话：" + value; }
        }

        /// <summary>
        /// 手机
        /// </summary>
        public string UserMobile
        {
            set { lblMobile.Text = "手机：" + value; }
        }

        /// <summary>
        /// 职务
        /// </summary>
        public string UserPosition
        {
            set { lblPosition.Text = "职务：" + value; }
        }

        /// <summary>
        /// 部门
        /// </summary>
        public string UserDepartment
        {
            set { lblDepartment.Text = "部门：" + value; }
        }

        /// <summary>
        /// 当前状态(在线/离线)
        /// </summary>
        public bool CurrentState
        {
            set { lblState.Text = "状态：" + (value ? "在线" : "离线"); }
        }

        /// <summary>
        /// 头像
        /// </summary>
        public Image Logo
        {
            set { picLogo.Image = value; }
        }
        #endregion
    }
}
