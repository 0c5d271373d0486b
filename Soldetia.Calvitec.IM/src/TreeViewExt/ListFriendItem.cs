/*
 * Represents one chat contact as a ListView item. The setters for name, sex and online state store
 * the value and then call RefreshItemState, which recomputes the displayed text and image index
 * from those three fields. ID, unread flag, phone, mobile, position and department are plain
 * stored values with no effect on display. DisplayIndex moves the item within its owning ListView.
 */
using System;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.TreeViewExt
{
    /// <summary>
    /// 聊天人员列表项
    /// </summary>
    public class ListFriendItem : ListViewItem, IFriendItem
    {
        #region 变量
        private bool _hasmsg;
        private string _friendid;
        private string _friendname;
        private int _friendsex;
        private string _userphone;
        private string _usermobile;
        private string _userposition;
        private string _userdepartment;
        private bool _online;
        #endregion

        #region 属性
        /// <summary>
        /// 是否有未读消息
        /// </summary>
        public bool HasMsg
        {
            get { return _hasmsg; }
            set { _hasmsg = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string FriendID
        {
            get { return _friendid; }
            set { _friendid = value; }
        }

        /// <summary>
        /// 名称(列表显示文字)
        /// </summary>
        public string FriendName
        {
            get { return _friendname; }
            set { _friendname = value; RefreshItemState(); }
        }

        /// <summary>
        /// 性别(0女 1男)
        /// </summary>
        public int FriendSex
        {
            get { return _friendsex; }
            set { _friendsex = value; RefreshItemState(); }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public string UserPhone
        {
            get { return _userphone; }
            set { _userphone = value; }
        }

        /// <summary>
        /// 手机
        /// </summary>
        public string UserMobile
        {
            get { return _usermobile; }
            set { _usermobile = value; }
        }

        /// <summary>
        /// 职位
        /// </summary>
        public string UserPosition
        {
            get { return _userposition; }
            set { _userposition = value; }
        }

        /// <summary>
        /// 部门
        /// </summary>
        public string UserDepartment
        {
            get { return _userdepartment; }
            set { _userdepartment = value; }
        }

        /// <summary>
        /// 是否在线
        /// </summary>
        public bool Online
        {
            get { return _online; }
            set { _online = value; RefreshItemState(); }
        }

        /// <summary>
        /// 在列表中的位置;设置时把该项移到该位置(小于0为首位,超出为末位)
        /// </summary>
        public int DisplayIndex
        {
            get { return Index; }
            set
            {
                ListView list = ListView;
                // A detached item, or a request for its current position, does nothing, which
                // avoids a needless remove and reinsert.
                if (list == null || value == Index) return;
                list.Items.Remove(this);
                // Count is taken after the removal, so oversized values land last. Example: with 5
                // items and this one at 1, setting 10 removes it (4 left) and inserts it at
                // min(10, 4) = 4, the end; setting -3 inserts it at 0.
                list.Items.Insert(Math.Max(0, Math.Min(value, list.Items.Count)), this);
            }
        }
        #endregion

        /// <summary>
        /// 按性别和在线状态刷新文字和图标(图标序号对应iLFriend)
        /// </summary>
        public void RefreshItemState()
        {
            Text = _friendname;
            // Gives 0 for online female, 1 for online male, 2 for offline female and 3 for offline
            // male; any sex value other than 1 counts as female.
            ImageIndex = (_online ? 0 : 2) + (_friendsex == 1 ? 1 : 0);
        }
    }
}
