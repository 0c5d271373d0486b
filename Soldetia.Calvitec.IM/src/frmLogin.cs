/*
 * Runs the login dialog: construction builds the logo picture from theme settings and wires
 * events, and loading fills the user-name autocomplete from a local XML list and may submit saved
 * credentials at once. Submitting disables the inputs, reads server addresses from a configuration
 * service into LoginHelper, opens an AsySocket to the online server and sends a pipe-separated
 * request. The reply is marshalled to the UI thread, where success records the user in LoginHelper
 * and closes the form with LoginAccess true, and failure shows a message and re-enables the
 * inputs. Closing without success ends the process unless the title is the re-login text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Net;
using Soldetia.NetMessage;
using Soldetia.Common;

namespace Soldetia.Calvitec.IM
{
    public partial class frmLogin : BasicForm
    {
        /// <summary>
        /// Theme defaults; InitLoginStyle replaces each one only when the theme's login node gives
        /// a non-empty attribute.
        /// </summary>
        private string framePic = "LogoFrame.png";
        /// <summary>
        /// Compared case-insensitively with "true" in InitLoginStyle; on a match the logo is loaded
        /// from logoPath instead of the theme folder.
        /// </summary>
        private string logoDefine = "False";
        private string logoName = "LoginLogo.png";
        private string logoPath = "";
        /// <summary>
        /// 远程登录的socket对象
        /// </summary>
        private AsySocket _socket = null;
        /// <summary>
        /// 是否通过
        /// </summary>
        private bool _isaccess = false;
        /// <summary>
        /// 本地用户列表
        /// </summary>
        public const string USERLIST = "UserList.xml";
        /// <summary>
        /// 是否登录认证成功
        /// </summary>
        public bool LoginAccess
        {
            // Callers read this after the dialog closes; only a successful reply in ReceiveMessage
            // sets it to true.
            get { return _isaccess; }
        }

        public frmLogin()
        {
            // InitializeComponent must come first, because InitLoginStyle writes to picLogo and
            // both buttons, and InitEvents attaches handlers to the controls it creates.
            InitializeComponent();
            InitLoginStyle();
            InitEvents();
        }

        private void InitEvents()
        {
            this.FormClosing += new FormClosingEventHandler(Form_Closing);
            this.btnSubmit.Click += new EventHandler((sender, e) => { this.LoginSubmitClicked(); });
            // btnCancel is the form's CancelButton, so pressing Escape also runs this handler and
            // closes the form.
            this.btnCancel.Click += new EventHandler((sender, e) => { this.CancelClicked(); });
            this.cbSavePassword.CheckedChanged += new EventHandler((sender, e) => { this.SavePasswordChanged(); });
            this.lkForgetPassword.Click += new EventHandler((sender, e) => { this.LinkLabelClicked(this.lkForgetPassword.Name); });
            this.lkSetConfig.Click += new EventHandler((sender, e) => { this.LinkLabelClicked(this.lkSetConfig.Name); });
            // On Load, LocalUserList runs before AutoLogin, so the autocomplete list is filled
            // even when auto-login submits at once.
            this.Load += new EventHandler(frmLogin_Load);
        }
        private void frmLogin_Load(object sender, EventArgs e)
        {
            LocalUserList();
            AutoLogin();
        }

        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // Any open login connection is closed whatever the outcome, before the form goes away.
            if (_socket != null)
            {
                if (_socket.LinkObject.Connected)
                {
                    _socket.LinkObject.Close();
                }
            }
            // In re-login mode the form only disposes itself; otherwise a close without a
            // successful login kills the current process, so closing the first login dialog ends
            // the application.
            if (this.Text == "重新登录")
            {
                base.Dispose();
            }
            else
            {
                if (!_isaccess)
                {
                    try
                    {
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    catch
                    { 
                    }
                }
            }
        }
        private void CancelClicked()
        {
            this.Close();
        }

        private void LoginSubmitClicked()
        {
            // Checks trimmed text, so input of only spaces counts as empty; the first empty field
            // gets focus and nothing is sent.
            if (this.txtUserName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("用户名不能为空");
                this.txtUserName.Focus();
            }
            else if (this.txtUserPassword.Text.Trim() == string.Empty)
            {
                MessageBox.Show("密码不能为空");
                this.txtUserPassword.Focus();
            }
            else
            {
                // The inputs stay disabled until ReceiveMessage handles a reply or the catch below
                // turns them back on.
                this.txtUserName.Enabled = false;
                this.txtUserPassword.Enabled = false;
                this.btnSubmit.Enabled = false;
                try
                {
                    // GetConnection must run first, because the ConfigMessage below reads
                    // ConnectionType, ConnectionAddress and ConnectionPort from LoginHelper.
                    LoginHelper.GetConnection();
                    ConfigMessage config = null;
                    try
                    {
                        // ConnectionType decides which of the two configuration keys is sent with
                        // the address and port.
                        config = new ConfigMessage(LoginHelper.ConnectionType ? "YOUR_WAN_CONFIG_KEY" : "YOUR_LAN_CONFIG_KEY", LoginHelper.ConnectionAddress, LoginHelper.ConnectionPort);
                    }
                    catch (Exception ex)
                    {
                        // The prefix tells the outer catch's message box that the failure came
                        // from the configuration server.
                        throw new Exception("配置服务器:" + ex.Message);
                    }
                    // A missing key or a value that int.Parse rejects throws into the outer catch,
                    // which reports it and turns the inputs back on.
                    LoginHelper.OnlineServer = config.ConfigCollection["OnLineServerIP"];
                    LoginHelper.OnlinePort = int.Parse(config.ConfigCollection["OnLineServerPort"]);
                    LoginHelper.MessageServer = config.ConfigCollection["MessageServerIP"];
                    LoginHelper.MessagePort = int.Parse(config.ConfigCollection["MessageServerPort"]);
                    LoginHelper.FileServer = config.ConfigCollection["FileServerIP"];
                    LoginHelper.FileUploadPort = int.Parse(config.ConfigCollection["FileServerUpLoadPort"]);
                    LoginHelper.FileDownloadPort = int.Parse(config.ConfigCollection["FileDownLoadPort"]);
                    LoginHelper.SmsServerIP = config.ConfigCollection["SMSServerIP"];
                    LoginHelper.SmsServerPort = int.Parse(config.ConfigCollection["SMSServerPort"]);
                    // Drops the link from an earlier attempt so each submit works on one new
                    // socket.
                    if (_socket != null)
                    {
                        if (_socket.LinkObject.Connected)
                        {
                            _socket.LinkObject.Close();
                        }
                    }
                    // The local end uses the first address from LocalHostInfo with port 0.
                    _socket = new AsySocket(new LocalHostInfo().IPs[0], 0);
                    // The handler is attached before BeginAcceptData, so replies go to
                    // ReceiveMessage from the start.
                    _socket.OnStringDataAccept += new StringDataAcceptHandler(_socket_OnStringDataAccept);
                    IPAddress ip;
                    // A literal IP address is connected directly; anything else goes to the
                    // host-name overload of Connect.
                    if (IPAddress.TryParse(LoginHelper.OnlineServer, out ip))
                        _socket.LinkObject.Connect(new IPEndPoint(ip, LoginHelper.OnlinePort));
                    else
                        _socket.LinkObject.Connect(LoginHelper.OnlineServer, LoginHelper.OnlinePort);
                    if (!_socket.LinkObject.Connected)
                    {
                        MessageBox.Show("连接失败!");
                    }
                    _socket.BeginAcceptData();
                    System.Threading.Thread.Sleep(50);
                    // Format: mark, trimmed user name, trimmed password, each followed by "|",
                    // then AsySocket.EndChar; user "alice" with password "pw" gives mark|alice|pw|
                    // plus the end character.
                    string msg = MsgMarkDefine.FORREQUEST + "|" + this.txtUserName.Text.Trim() + "|" + this.txtUserPassword.Text.Trim() + "|";
                    _socket.ASend(msg + AsySocket.EndChar);
                }
                catch (Exception ex)
                {
                    // The exception text picks the message: one containing the empty-data phrase
                    // is shown as a configuration server error, one with the forced-close phrase
                    // as a server error, any other under the request-login caption.
                    if (ex.Message.IndexOf("空数据") >= 0)
                    {
                        MessageBox.Show("配置服务器错误!\n" + ex.Message);
                    }
                    else if (ex.Message.IndexOf("强迫关闭") >= 0)
                    {
                        MessageBox.Show("服务器错误!\n" + ex.Message);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, "请求登录时");
                    }
                    this.txtUserName.Enabled = true;
                    this.txtUserPassword.Enabled = true;
                    this.btnSubmit.Enabled = true;
                }
            }
        }

        private void btnRegist_Click(object sender, EventArgs e)
        {
            // Opens registration as a modal, topmost dialog at the screen's top-left corner.
            new frmRegist() { Text = "快速注册", TopMost = true, Location = new Point(1, 1) }.ShowDialog();
        }

        private void _socket_OnStringDataAccept(string AccepterID, string AcceptData)
        {
            // Runs on the socket's receiving side; BeginInvoke queues ReceiveMessage on the UI
            // thread, since it changes controls and can close the form.
            this.BeginInvoke(new MsgRef(ReceiveMessage), new object[] { AcceptData });
        }
        private delegate void MsgRef(string msg);

        private void ReceiveMessage(string msg)
        {
            // The reply needs at least two fields and only FORREQUESTBACK is handled. On success
            // field 1 is "true" and fields 2 to 4 hold the id, name and group code, as in
            // mark|true|C1|Ann|G1; on failure a field 2 of "0" means wrong credentials, and any
            // other value is the IP where the user is already online.
            string[] receiveString = msg.Split('|');
            if (receiveString.Length > 1)
            {
                switch (receiveString[0])
                {
                    case MsgMarkDefine.FORREQUESTBACK:
                        if (receiveString[1] == "true")
                        {
                            // The user id is taken from the text box, not from the reply.
                            LoginHelper.UserPid = this.txtUserName.Text.Trim();
                            LoginHelper.UserCid = receiveString[2];
                            LoginHelper.UserName = receiveString[3];
                            LoginHelper.UserGroupCode = receiveString[4];
                            SaveLocalUser();
                            if (cbSavePassword.Checked)
                            {
                                SaveNameAndPwd();
                            }
                            // Must be set before Close, so Form_Closing sees success and does not
                            // kill the process.
                            this._isaccess = true;
                            this.Close();
                        }
                        else
                        {
                            if (receiveString[2] == "0")
                            {
                                MessageBox.Show("用户名或密码错误！");
                            }
                            else
                            {
                                MessageBox.Show("该用户处于在线状态,登录IP:" + receiveString[2], "提示");
                            }
                        }
                        // Runs for both success and failure replies.
                        this.txtUserName.Enabled = true;
                        this.txtUserPassword.Enabled = true;
                        this.btnSubmit.Enabled = true;
                        break;
                }
            }
        }
        /// <summary>
        /// 自动登录
        /// </summary>
        private void AutoLogin()
        {
            // An empty AutoLogin value clears both fields and unchecks the box.
            string as_autologin = AppSettings.GetValue("AutoLogin");
            string as_pid = AppSettings.GetValue("UserPid");
            string as_pwd = AppSettings.GetValue("UserPwd");
            if (as_autologin != "")
            {
                // bool.Parse throws on any text other than true or false, ignoring case.
                bool autoLogin = bool.Parse(as_autologin);//从配置文件中读取有无保存密码

                // Setting Checked raises CheckedChanged, wired in InitEvents before Load, which
                // writes the same value back through SavePasswordChanged.
                this.cbSavePassword.Checked = autoLogin;
                // In re-login mode the fields are cleared and nothing is submitted.
                if (autoLogin && this.Text != "重新登录")
                {                    
                    this.txtUserPassword.Text = as_pwd; //密码
                    this.txtUserName.Text = as_pid;//用户名填充                    
                    this.LoginSubmitClicked();
                }
                else
                {
                    this.txtUserPassword.Text = null;
                    this.txtUserName.Text = null;
                }

            }
            else
            { 
                this.txtUserPassword.Text = null;
                this.txtUserName.Text = null;
                this.cbSavePassword.Checked = false;
            }
        }
        /// <summary>
        /// 保存用户名和密码
        /// </summary>
        private void SaveNameAndPwd()
        {            
            // Repeats the caller's check, so a call from elsewhere still saves nothing while the
            // box is unchecked.
            if (cbSavePassword.Checked)
            {
                Soldetia.Common.AppSettings.SetValue("UserPid", this.txtUserName.Text.Trim());
                Soldetia.Common.AppSettings.SetValue("UserPwd", this.txtUserPassword.Text.Trim());
            }            
        }

        private void SavePasswordChanged()
        {
            // The checkbox doubles as the auto-login flag: each toggle stores AutoLogin, which
            // AutoLogin reads on the next start.
            Soldetia.Common.AppSettings.SetValue("AutoLogin", this.cbSavePassword.Checked.ToString());//保存密码
        }

        private void LinkLabelClicked(string labelName)
        {
            switch (labelName)
            {
                case "lkForgetPassword":
                    // Opens the password-help page with the system's default handler.
                    System.Diagnostics.Process.Start("http://www.passwordhelp.example/getpassword.aspx");
                    break;
                case "lkSetConfig":
                    // The settings dialog gets the current LoginHelper.UserPid, which stays
                    // empty-or-unset until a successful login fills it.
                    new frmPersonDetail() { Text = "服务器设置", UserPID = LoginHelper.UserPid }.ShowDialog();
                    break;

            }
        }
        /// <summary>
        /// 本地用户选择列表
        /// </summary>
        private void LocalUserList()
        {
            List<string> userlist = new List<string>();
            // The file name is appended directly to ApplicationPath's result.
            string dataPath = FilePlus.ApplicationPath() + USERLIST;
            XmlHelper xmlHelper = new XmlHelper(dataPath, "UserList");
            XmlNodeList nodelist = xmlHelper.GetNodeList("User");
            foreach (XmlNode node in nodelist)
            {
                // Every User node is expected to carry a UserPID attribute.
                userlist.Add(node.Attributes["UserPID"].Value);
            }
            xmlHelper.Dispose();
            this.txtUserName.AutoCompleteCustomSource.AddRange(userlist.ToArray());
        }
        /// <summary>
        /// 保存当前登录用户名
        /// </summary>
        private void SaveLocalUser()
        {
            try
            {
                string dataPath = FilePlus.ApplicationPath() + USERLIST;
                XmlHelper xmlHelper = new XmlHelper(dataPath, "UserList");
                XmlNodeList nodelist = xmlHelper.GetNodeList("User");
                bool exists = false;
                foreach (XmlNode node in nodelist)
                {
                    // Exact, case-sensitive match against the trimmed user name, so only new names
                    // are added.
                    if (node.Attributes["UserPID"].Value == this.txtUserName.Text.Trim())
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    // Stores the name with the current local time; any error in this method is
                    // swallowed so a successful login still completes.
                    xmlHelper.InsertElement("User", "UserPID", this.txtUserName.Text.Trim(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    xmlHelper.Save();
                }
                xmlHelper.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// 加载登录界面样式
        /// </summary>
        private void InitLoginStyle()
        {
            // Missing or empty theme attributes leave the field defaults in place.
            XmlNode style = ReadThemeConfig("login");
            string temp = ReadAttribute("FramePic", style);
            if (!string.IsNullOrEmpty(temp))
                framePic = temp;
            temp = ReadAttribute("LogoDefine", style);
            if (!string.IsNullOrEmpty(temp))
                logoDefine = temp;
            temp = ReadAttribute("LogoName", style);
            if (!string.IsNullOrEmpty(temp))
                logoName = temp;
            temp = ReadAttribute("LogoPath", style);
            if (!string.IsNullOrEmpty(temp))
                logoPath = temp;
            Image imgFrame = null, imgLogo = null;
            int x, y;
            try
            {
                imgFrame = LoadImage(ThemePath + framePic);
                imgLogo = LoadImage(ThemePath + logoName);
                if (logoDefine.ToLower() == "true")
                {
                    imgLogo.Dispose();
                    imgLogo = LoadImage(logoPath);
                }
                // Offsets that centre the logo in the frame: a 120x120 frame and 80x80 logo give x
                // = y = 20. If the logo is as wide or as tall as the frame, an offset is 0 or less
                // and the frame alone is shown.
                x = imgFrame.Width / 2 - imgLogo.Width / 2;
                y = imgFrame.Height / 2 - imgLogo.Height / 2;
                if (x <= 0 || y <= 0)
                {
                    picLogo.Image = imgFrame;
                    picLogo.Size = imgFrame.Size;
                    imgFrame = null;//图片框在用,finally里不释放
                }
                else
                { 
                    // Draws onto a white copy of the frame, first the frame and then the logo at
                    // the offsets; picLogo owns the result while finally disposes both source
                    // images.
                    Bitmap bit = new Bitmap(imgFrame, imgFrame.Width, imgFrame.Height);
                    Graphics g = Graphics.FromImage(bit);
                    g.Clear(Color.White);
                    g.DrawImageUnscaledAndClipped(imgFrame, new Rectangle(0, 0, imgFrame.Width, imgFrame.Height));
                    g.DrawImageUnscaledAndClipped(imgLogo, new Rectangle(x, y, imgLogo.Width, imgLogo.Height));
                    g.Dispose();
                    picLogo.Image = bit;
                    picLogo.Size = bit.Size;
                }
            }
            catch (NullReferenceException )
            { 
            }
            finally
            {
                if (imgFrame != null) imgFrame.Dispose();
                if (imgLogo != null) imgLogo.Dispose();
            }
            // Both buttons share the back and fore colours built from the inherited RGB values.
            this.btnRegist.BaseColor = this.btnSubmit.BaseColor = Color.FromArgb(ButtonBackR, ButtonBackG, ButtonBackB);
            this.btnRegist.ForeColor = this.btnSubmit.ForeColor = Color.FromArgb(ButtonForeR, ButtonForeG, ButtonForeB);
        }
    }
}
