/*
 * Searches the saved user XML under the logged-in user's folder and lists users whose account or
 * name contains the typed text, one row each with account, name and department. The Find button,
 * which is also the form's AcceptButton so Enter triggers it, passes the trimmed text to
 * FindPerson.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Soldetia.Common;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 查找联系人:列出帐号或姓名包含输入内容的本组织用户
    /// </summary>
    public partial class frmFindPerson : Form
    {
        public frmFindPerson()
        {
            InitializeComponent();
            btnFind.Click += (sender, e) => { FindPerson(txtKey.Text.Trim()); };
        }

        /// <summary>
        /// 在用户XML中查找帐号或姓名包含关键字的用户
        /// </summary>
        /// <param name="key">关键字</param>
        private void FindPerson(string key)
        {
            // Cleared first, so a missing file or an empty DataSet leaves an empty list instead of
            // stale results.
            lvResult.Items.Clear();
            string userFile = LoginHelper.UserPath + frmMain.USERXML;
            if (!FileUtil.IsExistFile(userFile)) return;
            DataSet ds = new DataSet();
            ds.ReadXml(userFile);
            if (ds.Tables.Count == 0) return;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                string pid = row["UserPID"].ToString();
                string name = row["UserName"].ToString();
                // string.Contains is case-sensitive, so "li" does not match "Li"; an empty key
                // matches every row, so a blank search lists every user.
                if (pid.Contains(key) || name.Contains(key))
                {
                    ListViewItem item = new ListViewItem(new string[] { pid, name, row["UserGroupName"].ToString() });
                    // Keying the item by account lets callers look up a row by account through the
                    // Items key indexer.
                    item.Name = pid;
                    lvResult.Items.Add(item);
                }
            }
            ds.Dispose();
        }
    }
}
