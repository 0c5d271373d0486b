/*
 * Lets the user tick colleagues from the organisation user XML, leaving out the logged-in user. On
 * Load, rows whose UserPID is a key of SelectedList start ticked. On OK, SelectedList is replaced
 * by new ListFriendItem objects built from the ticked rows. If the dialog is cancelled,
 * SelectedList keeps whatever the caller passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Soldetia.Calvitec.IM.TreeViewExt;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 从组织结构用户中选择人员：SelectedList 传入已选人员，确定后返回勾选的人员
    /// </summary>
    public partial class frmUserChoose : Form
    {
        /// <summary>
        /// The list starts empty rather than null, so reading SelectedList before OK returns the
        /// caller's list or an empty one.
        /// </summary>
        private SortedList<string, IFriendItem> _selectedlist = new SortedList<string, IFriendItem>();

        public frmUserChoose()
        {
            InitializeComponent();
            this.Load += (object sender, EventArgs e) =>
            {
                LoadUsers();
            };
            this.btnOK.Click += (object sender, EventArgs e) =>
            {
                ChooseUsers();
            };
        }

        /// <summary>
        /// 已选人员(传入时勾选，确定后为勾选的人员)
        /// </summary>
        public SortedList<string, IFriendItem> SelectedList
        {
            get { return _selectedlist; }
            set { _selectedlist = value; }
        }

        /// <summary>
        /// 列出组织结构用户(自己除外)，已选人员打勾
        /// </summary>
        private void LoadUsers()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(LoginHelper.UserPath + frmMain.USERXML);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                string pid = row["UserPID"].ToString();
                // The logged-in user is never listed, so they can never appear in the result.
                if (pid == LoginHelper.UserPid)
                    continue;

                ListViewItem item = new ListViewItem(new string[] { row["UserName"].ToString(), pid, row["UserGroupName"].ToString() });
                item.Name = pid;
                // The DataRow travels in Tag, so ChooseUsers can read columns that are not
                // displayed, such as UserSex, UserTel and UserPostName.
                item.Tag = row;
                item.Checked = _selectedlist != null && _selectedlist.ContainsKey(pid);
                this.lvUsers.Items.Add(item);
            }
            ds.Dispose();
        }

        /// <summary>
        /// 以勾选的人员生成 SelectedList
        /// </summary>
        private void ChooseUsers()
        {
            // A fresh list is built, so users who were passed in but then unticked drop out, and
            // the caller's original list object is not modified.
            SortedList<string, IFriendItem> list = new SortedList<string, IFriendItem>();
            foreach (ListViewItem item in this.lvUsers.CheckedItems)
            {
                DataRow row = (DataRow)item.Tag;
                ListFriendItem friend = new ListFriendItem();
                friend.Name = item.Name;
                friend.FriendID = item.Name;
                friend.FriendName = row["UserName"].ToString();
                // UserSex must be integer text and OnLine must be "True" or "False". Any other
                // value makes Parse throw.
                friend.FriendSex = int.Parse(row["UserSex"].ToString());
                friend.Online = bool.Parse(row["OnLine"].ToString());
                friend.UserPhone = row["UserTel"].ToString();
                friend.UserMobile = row["UserMobile"].ToString();
                friend.UserPosition = row["UserPostName"].ToString();
                friend.UserDepartment = row["UserGroupName"].ToString();
                // Add throws if two ticked items share the same account ID.
                list.Add(item.Name, friend);
            }
            _selectedlist = list;
            // Setting DialogResult closes the modal dialog with OK. Cancel closes through
            // btnCancel without touching the list.
            this.DialogResult = DialogResult.OK;
        }
    }
}
