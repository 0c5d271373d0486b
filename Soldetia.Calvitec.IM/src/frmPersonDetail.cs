/*
 * Shows one user's profile panels or settings panels in a single form, and picks which by the
 * caption in Text when Load runs, so the caller must set Text and UserPID before showing the form.
 * Load either reads the matching user row from the per-user XML file into dr, or fills the server
 * fields from AppSettings. It then sets the tree nodes. Selecting a node makes AfterSelect show
 * one panel docked in panel1, filled from dr or AppSettings. The buttons on the panels write
 * AppSettings or send a password-change message to the message server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Common;
using Soldetia.NetMessage;

namespace Soldetia.Calvitec.IM
{
    public partial class frmPersonDetail : Form
    {
        /// <summary>
        /// The handlers are attached after InitializeComponent because the controls exist only from
        /// then on; the Load handler is what decides which nodes the tree ends up with.
        /// </summary>
        public frmPersonDetail()
        {
            InitializeComponent();
            this.tvDetail.AfterSelect += new TreeViewEventHandler(tvDetail_AfterSelect);
            this.tvDetail.KeyPress += new KeyPressEventHandler(tvDetail_KeyPress);
            this.Load += new EventHandler(frmPerDetail_Load);

        }

        /// <summary>
        /// Any key press re-runs the selection logic with null arguments; this works because
        /// AfterSelect reads tvDetail.SelectedNode and never its parameters.
        /// </summary>
        void tvDetail_KeyPress(object sender, KeyPressEventArgs e)
        {
            tvDetail_AfterSelect(null,null);
        }

        /// <summary>
        /// Key looked up in the UserPID column of the user XML file; it is read only during Load,
        /// so it has to be set before the form is shown.
        /// </summary>
        string _userPID;
        /// <summary>
        /// 用户PID
        /// </summary>
        public string UserPID
        {
            get { return _userPID; }
            set { _userPID = value; }
        }
        /// <summary>
        /// First row whose UserPID matches, cached by Load; it stays null when the path, the file
        /// or the row is missing, and the profile cases in AfterSelect then leave their text boxes
        /// untouched.
        /// </summary>
        DataRow dr = null;

        /// <summary>
        /// Reads the file with DTD processing ignored and no resolver, so no external entity or DTD
        /// is fetched while the DataSet is filled; the using block disposes the reader once ReadXml
        /// returns.
        /// </summary>
        static void ReadUserXml(DataSet ds, string file)
        {
            XmlReaderSettings _settings = new XmlReaderSettings();
            _settings.DtdProcessing = DtdProcessing.Ignore;
            _settings.XmlResolver = null;
            using (XmlReader _reader = XmlReader.Create(file, _settings))
            {
                ds.ReadXml(_reader);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside the quoted literal of a DataTable.Select
        /// filter, e.g. O'Neil becomes O''Neil and the filter reads UserPID='O''Neil'; null passes
        /// through and concatenates as an empty string.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        void frmPerDetail_Load(object sender, EventArgs e)
        {
            // Personal-settings mode does the same user lookup as the final branch, then appends
            // its extra nodes; each early return below also skips the focus and resize at the end
            // of the method.
            if (this.Text == "个人设置")
            {
                if (string.IsNullOrEmpty(LoginHelper.UserPath)) return;
                string _configFile = LoginHelper.UserPath + frmMain.USERXML;
                if (!FileUtil.IsExistDirectory(_configFile))
                {
                    FileUtil.CreateDirectory(LoginHelper.UserPath);
                }
                if (!FileUtil.IsExistFile(_configFile)) return;
                DataSet _ds = new DataSet();
                ReadUserXml(_ds, _configFile);
                // Only the first table read from the file is searched, and only the first matching
                // row is kept when the UserPID appears more than once.
                DataTable dt = _ds.Tables[0];
                DataRow[] drs = dt.Select(" UserPID='" + EscapeFilterValue(this.UserPID) + "'");
                if (drs.Length == 0) return;
                dr = drs[0];
                this.tvDetail.Nodes.AddRange(new TreeNode[] { 
                    new TreeNode("修改密码"),
                    new TreeNode("热键设置"),
                    new TreeNode("") });
                // AddRange appends after the three designer nodes, so index 0 is still 基本资料;
                // setting SelectedNode raises AfterSelect, which shows and fills the basic-info
                // panel.
                this.tvDetail.SelectedNode = this.tvDetail.Nodes[0];
            }
            else if (this.Text == "系统设置")
            {
                // The designer nodes are cleared first so only the two settings nodes remain;
                // selecting index 1 raises AfterSelect for 服务器设置 and shows the server panel.
                this.tvDetail.Nodes.Clear();
                this.tvDetail.Nodes.AddRange(new TreeNode[] { 
                                            new TreeNode("基本设置"), 
                                            new TreeNode("服务器设置") });
                this.tvDetail.SelectedNode = this.tvDetail.Nodes[1];
                this.txtServerAddress.Text = AppSettings.GetValue("ConnectionAddress");
                this.txtServerPort.Text = AppSettings.GetValue("ConnectionPort");
                // Only the exact string "False" selects 外网; any other value, including a missing
                // one, selects 内网. This matches the "False"/"True" that btnServerSure_Click
                // writes.
                if (AppSettings.GetValue("ConnectionType") == "False")
                {
                    this.rbtnInternet.Checked = true;
                }
                else
                {
                    this.rbtnIntranet.Checked = true;
                }
            }
            else if (this.Text == "服务器设置")
            {
                // Server-only mode shows a single node whose text matches the 服务器设置 case in
                // AfterSelect.
                this.tvDetail.Nodes.Clear();
                this.tvDetail.Nodes.AddRange(new TreeNode[] { 
                                            new TreeNode("服务器设置") });
                this.tvDetail.SelectedNode = this.tvDetail.Nodes[0];
                this.txtServerAddress.Text = AppSettings.GetValue("ConnectionAddress");
                this.txtServerPort.Text = AppSettings.GetValue("ConnectionPort");
                if (AppSettings.GetValue("ConnectionType") == "False")
                {
                    this.rbtnInternet.Checked = true;
                }
                else
                {
                    this.rbtnIntranet.Checked = true;
                }
            }
            else
            {
                // For any other caption, only dr is loaded and the designer's three profile nodes
                // stay; SelectedNode is not set here, so a panel is filled only once a node gets
                // selected.
                if (string.IsNullOrEmpty(LoginHelper.UserPath)) return;
                string _configFile = LoginHelper.UserPath + frmMain.USERXML;
                if (!FileUtil.IsExistDirectory(_configFile))
                {
                    FileUtil.CreateDirectory(LoginHelper.UserPath);
                }
                if (!FileUtil.IsExistFile(_configFile)) return;
                DataSet _ds = new DataSet();
                ReadUserXml(_ds, _configFile);
                DataTable dt = _ds.Tables[0];
                DataRow[] drs = dt.Select(" UserPID='" + EscapeFilterValue(this.UserPID) + "'");
                if (drs.Length == 0) return;
                dr = drs[0];
            }
            this.tvDetail.Focus();
            // The form is shrunk and panel1 resized to fit the Fill-docked panel; the designer
            // sizes are larger only to lay the panels out side by side.
            this.Height = 330;
            this.Width = 418;
            panel1.Width = 302;
            panel1.Height = 259;
        }

        /// <summary>
        /// Dispatches on the node's display text, so renaming a node means changing its case label
        /// too. Each case makes one panel visible, docks it to Fill inside panel1 and hides the
        /// rest, and label1 repeats the node text as a header. Text with no matching case leaves
        /// the panels as they were.
        /// </summary>
        void tvDetail_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.label1.Text = tvDetail.SelectedNode.Text;
            switch (tvDetail.SelectedNode.Text)
            {
                case "基本资料":
                    pnlBasicInfo.Visible = true;
                    pnlBasicInfo.Dock = DockStyle.Fill;
                    pnlContactStly.Visible = false;
                    pnlDetailInfo.Visible = false;
                    pnlHotKey.Visible = false;
                    pnlServerSet.Visible = false;
                    pnlSvrBasicSet.Visible = false;
                    pnlUpdatePwd.Visible = false;
                    /*******加载用户基本资料******/
                    if (dr == null) break;//用户文件没有或没有这个用户,资料空着
                    txtUserId.Text = dr["UserPID"].ToString().Trim();
                    txtUserName.Text = dr["UserName"].ToString().Trim();
                    // Only "1" shows 男; any other stored value, e.g. "0" or empty, shows 女.
                    this.txtUserSex.Text = dr["UserSex"].ToString() == "1" ? "男" : "女";
                    this.txtUserAge.Text = "Test";
                    this.txtDeptName.Text = dr["UserGroupName"].ToString();
                    this.txtBusiness.Text = "TestNull";
                    // Image.FromFile keeps the file open until the image is disposed, so the
                    // previous image is disposed before a new one is loaded each time this node is
                    // selected.
                    if (System.IO.File.Exists(Application.StartupPath + "\\Images\\CustomerLogo.bmp"))
                    {
                        if (this.picBoxPhoto.Image != null) this.picBoxPhoto.Image.Dispose();
                        this.picBoxPhoto.Image = Image.FromFile(Application.StartupPath + "\\Images\\CustomerLogo.bmp");
                    }
                    break;
                case "联系方式":
                    pnlContactStly.Visible = true;
                    pnlContactStly.Dock = DockStyle.Fill;
                    pnlBasicInfo.Visible = false;
                    pnlDetailInfo.Visible = false;
                    pnlHotKey.Visible = false;
                    pnlServerSet.Visible = false;
                    pnlSvrBasicSet.Visible = false;
                    pnlUpdatePwd.Visible = false;
                    /******联系方式******/
                    if (dr == null) break;
                    txtMobile.Text = dr["UserMobile"].ToString();
                    txtPhone.Text = dr["UserTel"].ToString();
                    txtEmail.Text = dr["UserEmail"].ToString();
                    txtAddress.Text = "TestNull";
                    break;
                case "详细资料":
                    pnlDetailInfo.Visible = true;
                    pnlDetailInfo.Dock = DockStyle.Fill;
                    pnlBasicInfo.Visible = false;
                    pnlContactStly.Visible = false;
                    pnlHotKey.Visible = false;
                    pnlServerSet.Visible = false;
                    pnlSvrBasicSet.Visible = false;
                    pnlUpdatePwd.Visible = false;
                    txtNation.Text = "Test中国";
                    txtNativePlace.Text = "Test深圳";
                    txtBirthDay.Text = "TestDate";
                    txtBloodType.Text = "TestBloodType";
                    txtRemark.Text = "TestRemark备注";
                    break;
                case "修改密码":
                    pnlUpdatePwd.Visible = true;
                    pnlUpdatePwd.Dock = DockStyle.Fill;
                    pnlBasicInfo.Visible = false;
                    pnlDetailInfo.Visible = false;
                    pnlHotKey.Visible = false;
                    pnlServerSet.Visible = false;
                    pnlSvrBasicSet.Visible = false;
                    pnlContactStly.Visible = false;
                    break;
                case "热键设置":
                    pnlHotKey.Visible = true;
                    pnlHotKey.Dock = DockStyle.Fill;
                    pnlBasicInfo.Visible = false;
                    pnlDetailInfo.Visible = false;
                    pnlUpdatePwd.Visible = false;
                    pnlServerSet.Visible = false;
                    pnlSvrBasicSet.Visible = false;
                    pnlContactStly.Visible = false;
                    // "13" checks the Enter option; any other value, including the "131072,13"
                    // written for Ctrl+Enter or a missing key, checks Ctrl+Enter.
                    string sendKeys = AppSettings.GetValue("SendKeys");
                    if (sendKeys == "13")
                    {
                        this.rbtnEnter.Checked = true;
                    }
                    else
                    {
                        this.rbtnCtrlEnter.Checked = true;
                    }
                    break;
                case "基本设置":
                    pnlSvrBasicSet.Visible = true;
                    pnlSvrBasicSet.Dock = DockStyle.Fill;
                    pnlBasicInfo.Visible = false;
                    pnlDetailInfo.Visible = false;
                    pnlUpdatePwd.Visible = false;
                    pnlServerSet.Visible = false;
                    pnlHotKey.Visible = false;
                    pnlContactStly.Visible = false;
                    break;
                case "服务器设置":
                    pnlServerSet.Visible = true;
                    pnlServerSet.Dock = DockStyle.Fill;
                    pnlBasicInfo.Visible = false;
                    pnlDetailInfo.Visible = false;
                    pnlUpdatePwd.Visible = false;
                    pnlSvrBasicSet.Visible = false;
                    pnlHotKey.Visible = false;
                    pnlContactStly.Visible = false;
                    break;
                default:
                    break;
            }
        }

        private void btnUpPhoto_Click(object sender, EventArgs e)
        {

        }

        private void btnBasicSure_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the type as "False" for 外网 and "True" for 内网, plus the trimmed address and port
        /// with no format check, then closes the form.
        /// </summary>
        private void btnServerSure_Click(object sender, EventArgs e)
        {
            if (rbtnInternet.Checked)
            {
                AppSettings.SetValue("ConnectionType", "False");
            }
            else
            {
                AppSettings.SetValue("ConnectionType", "True");
            }
            AppSettings.SetValue("ConnectionAddress", this.txtServerAddress.Text.Trim());
            AppSettings.SetValue("ConnectionPort", this.txtServerPort.Text.Trim());
            this.Close();
        }

        private void btnServerCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnHotkeySure_Click(object sender, EventArgs e)
        {
            // Writes one of the two exact strings that the 热键设置 case compares against when it
            // reloads the choice.
            if (rbtnCtrlEnter.Checked)
                AppSettings.SetValue("SendKeys", "131072,13");
            else
                AppSettings.SetValue("SendKeys", "13");
            MessageBox.Show("保存成功");
        }

        private void btnHotkeyCancel_Click(object sender, EventArgs e)
        {
            // The chained assignment checks Ctrl+Alt+A and Ctrl+Enter; each sits in its own panel,
            // so only its partner in that panel unchecks. The stored setting is not re-read.
            rbtnCtrlAltA.Checked = rbtnCtrlEnter.Checked = true;
        }

        /// <summary>
        /// The emptiness check uses the raw text, but the comparison and the message use trimmed
        /// text, so a new password with only surrounding spaces differing still counts as matching.
        /// </summary>
        private void btnUpdatePwd_Click(object sender, EventArgs e)
        {
            if (this.txtNewPwd.Text == string.Empty || 
                this.txtNewPwdRepeat.Text == string.Empty || 
                this.txtPrimaryPwd.Text == string.Empty)
            {
                MessageBox.Show("输入数据不能为空!");
            }
            else if (this.txtNewPwd.Text.Trim() != this.txtNewPwdRepeat.Text.Trim())
            {
                MessageBox.Show("重复密码有误!");
                // On a mismatch all three boxes are cleared, including the old password.
                btnResetPwd_Click(null, null);
            }
            else
            {
                //更新数据
                string _updatePwdMsg = MsgMarkDefine.UPDATEPWD + MsgMarkDefine.CUTCHAR + 
                              LoginHelper.UserPid + MsgMarkDefine.CUTCHAR + 
                              this.txtPrimaryPwd.Text.Trim() + MsgMarkDefine.CUTCHAR + 
                              this.txtNewPwd.Text.Trim() + MsgMarkDefine.CUTCHAR + 
                              DateTime.Now.ToString();
                //修改密码
                IMsgClient _msgClient = new MsgClient();
                // The message joins the UPDATEPWD mark, LoginHelper.UserPid (not the UserPID
                // property), the old password, the new password and the current time with CUTCHAR,
                // and goes to the server and port held by LoginHelper.
                _msgClient.Host = LoginHelper.MessageServer;
                _msgClient.Port = LoginHelper.MessagePort;
                // Any exception from connecting or sending shows a retry message and leaves the
                // form open; finally closes the client on both paths. No reply is read, so the
                // form closes as soon as the send returns.
                try
                {
                    _msgClient.Connect();
                    _msgClient.SendString(_msgClient.SendSocket, _updatePwdMsg);
                }
                catch
                {
                    MessageBox.Show("发送修改密码申请失败,请重试!");
                    return;
                }
                finally
                {

                    _msgClient.Close();
                }
                this.Close();
            }

        }

        private void btnResetPwd_Click(object sender, EventArgs e)
        {
            this.txtPrimaryPwd.Text = this.txtNewPwd.Text = this.txtNewPwdRepeat.Text = string.Empty;
        }
    }
}
