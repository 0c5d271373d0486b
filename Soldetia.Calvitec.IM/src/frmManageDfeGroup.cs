/*
 * Adds a user-defined group, or edits an existing one, in the define-group XML file under the
 * user's path. On Load, the form lists the users from the organisation user XML and ticks those
 * whose account ID is a key of SelectedList. When OK is clicked, the ticked IDs are joined into
 * one comma-separated attribute on a "group" element. Whether SelectedList is null decides the
 * mode: null adds a new group, and non-null edits the group named by the caption. For that reason
 * SelectedList has to be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Common;
using Soldetia.Calvitec.IM.TreeViewExt;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 添加自定义组,或管理自定义组的成员;写入MessageLocalOperation.GetDefineGroup读取的自定义组文件
    /// </summary>
    public partial class frmManageDfeGroup : Form
    {
        /// <summary>
        /// 提示文字;管理自定义组时为该组名称
        /// </summary>
        private string _caption;

        /// <summary>
        /// 构造类
        /// </summary>
        /// <param name="caption">提示文字或要管理的组名称</param>
        public frmManageDfeGroup(string caption)
        {
            InitializeComponent();
            _caption = caption;
            lblCaption.Text = caption;
            // Both handlers are attached here, but they read _selectedList only when they run, so
            // a SelectedList assigned after construction still takes effect.
            this.Load += (sender, e) => { FormLoad(); };
            btnOK.Click += (sender, e) => { SaveGroup(); };
        }

        private SortedList<string, IFriendItem> _selectedList;
        /// <summary>
        /// 组的现有成员;设置后窗口管理名称为caption的组,未设置时添加新组
        /// </summary>
        public SortedList<string, IFriendItem> SelectedList
        {
            get { return _selectedList; }
            set { _selectedList = value; }
        }

        /// <summary>
        /// 列出本组织用户,勾选现有成员
        /// </summary>
        private void FormLoad()
        {
            // In edit mode the name box starts with the current name, and the user may rename the
            // group. SaveGroup still finds the group through _caption.
            if (_selectedList != null) txtGroupName.Text = _caption;
            string userFile = LoginHelper.UserPath + frmMain.USERXML;
            // If the user file is missing or holds no tables, the list stays empty and the form
            // stays open, so OK can still save a group with no members.
            if (!FileUtil.IsExistFile(userFile)) return;
            DataSet ds = new DataSet();
            ds.ReadXml(userFile);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                string pid = row["UserPID"].ToString();
                ListViewItem item = new ListViewItem(new string[] { pid, row["UserName"].ToString(), row["UserGroupName"].ToString() });
                // The item's Name holds the account ID, and SaveGroup collects members from Name
                // rather than from the displayed text.
                item.Name = pid;
                item.Checked = _selectedList != null && _selectedList.ContainsKey(pid);
                lvUsers.Items.Add(item);
            }
            ds.Dispose();
        }

        /// <summary>
        /// 保存组名称和勾选的成员
        /// </summary>
        private void SaveGroup()
        {
            string groupName = txtGroupName.Text.Trim();
            if (groupName == string.Empty)
            {
                MessageBox.Show("组名称不能为空!");
                return;
            }
            List<string> pids = new List<string>();
            foreach (ListViewItem item in lvUsers.CheckedItems)
            {
                pids.Add(item.Name);
            }
            // Two ticked users "a" and "b" give "a,b", and no ticked users give an empty string,
            // so a group with no members is still saved.
            string idCln = string.Join(",", pids.ToArray());

            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + frmMain.DEFINEGROUP, "DefineGroups");
            // 添加时按新名称查重,管理时按原名称找到该组
            string findName = _selectedList == null ? groupName : _caption;
            XmlNode group = null;
            foreach (XmlNode n in xml.GetNodeList("group"))
            {
                if (n.Attributes["GroupName"].Value == findName)
                {
                    group = n;
                    break;
                }
            }
            // Only add mode rejects a name that is already present. In edit mode, finding the
            // group is the expected case.
            if (group != null && _selectedList == null)
            {
                MessageBox.Show(groupName + "已在自定义组中,不能重复添加");
                return;
            }

            if (group == null)
            {
                string[] tag = { "id", "GroupName", "Sex", "OnLine", "IdCln" };
                // The id is the current time as 18 digits, down to ten-thousandths of a second.
                // Sex and OnLine are always written as "0" and "False" for a group.
                string[] value = { DateTime.Now.ToString("yyyyMMddHHmmssffff"), groupName, "0", "False", idCln };
                xml.InsertElement("group", tag, value, groupName);
            }
            else
            {
                group.Attributes["GroupName"].Value = groupName;
                group.Attributes["IdCln"].Value = idCln;
                // The element's text is kept equal to the new name, along with the GroupName
                // attribute.
                group.InnerText = groupName;
            }
            xml.Save();
            xml.Dispose();
            // The form closes with OK only after the file is saved. Every early return leaves the
            // dialog open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
