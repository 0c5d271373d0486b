/*
 * Hosts an SmsSendClient control and copies the sender's account, name and SMS server address into
 * it. One constructor targets a single named recipient. The other leaves the single recipient
 * empty and fills the control's SmsList from the chat members instead.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Soldetia.Calvitec.IM.TreeViewExt;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 手机短信发送窗口
    /// </summary>
    public partial class frmSmsSendClient : Form
    {
        #region 构造函数
        /// <summary>
        /// 给单个用户发送短信
        /// </summary>
        /// <param name="pid">发送人帐号</param>
        /// <param name="name">发送人姓名(默认签名)</param>
        /// <param name="smsIP">短信服务器地址</param>
        /// <param name="smsPort">短信服务器端口</param>
        /// <param name="receiverName">接收人姓名</param>
        /// <param name="mobile">接收人手机号码</param>
        public frmSmsSendClient(string pid, string name, string smsIP, int smsPort, string receiverName, string mobile)
        {
            // InitializeComponent creates smsSendClient, so it must run before any of the property
            // assignments below.
            InitializeComponent();
            smsSendClient.MemberCode = pid;
            smsSendClient.MemberName = name;
            smsSendClient.SmsIP = smsIP;
            smsSendClient.Port = smsPort;
            smsSendClient.ReceiverName = receiverName;
            smsSendClient.Mobilephonenumber = mobile;
        }

        /// <summary>
        /// 给聊天中的成员发送短信
        /// </summary>
        /// <param name="pid">发送人帐号</param>
        /// <param name="name">发送人姓名(默认签名)</param>
        /// <param name="smsIP">短信服务器地址</param>
        /// <param name="smsPort">短信服务器端口</param>
        /// <param name="friendList">聊天成员</param>
        public frmSmsSendClient(string pid, string name, string smsIP, int smsPort, SortedList<string, IFriendItem> friendList)
            : this(pid, name, smsIP, smsPort, string.Empty, string.Empty)
        {
            // Each member is stored under its mobile number, with the friend name as the value.
            // friendList must not be null, because enumerating its Values would throw.
            foreach (IFriendItem item in friendList.Values)
            {
                smsSendClient.SmsList[item.UserMobile] = item.FriendName;
            }
        }
        #endregion
    }
}
