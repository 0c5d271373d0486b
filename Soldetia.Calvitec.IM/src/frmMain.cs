/*
 * Runs the main contact window of an instant-messaging client once a modal login succeeds, and
 * keeps two network links open: an online-state socket (AsySocket) that downloads organisation,
 * user and style XML and reports users going online or offline, and a message-server client
 * (IMsgClient) whose receive loop passes chat messages to chat windows. Network callbacks arrive
 * on background threads and are handed to the UI thread with BeginInvoke before they change the
 * tree or open forms. The organisation tree tvStruct nests company, group and user nodes keyed by
 * their IDs, and most handlers find nodes by those keys and read the cached XML under
 * LoginHelper.UserPath. A 5-second timer probes both links and closes the form once connectTime
 * reaches five. The contact tree tvContact and its menus read and write small per-user XML files
 * for favourites and custom groups.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Media;
using System.Text.RegularExpressions;
using Soldetia.NetMessage;
using Soldetia.Calvitec.IM.TreeViewExt;

using Soldetia.Common;

namespace Soldetia.Calvitec.IM
{
    public partial class frmMain : BasicForm
    {
        #region Win32

        /// <summary>
        /// Windows point-in-rectangle test; frmHideCallback uses it to tell whether the cursor is
        /// over the window while deciding to slide it in or out.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PtInRect")]
        public static extern bool PtInRect(ref Rectangle r, Point p);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FlashWindow")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        #endregion

        #region parameters

        /// <summary>
        /// Static, so every frmMain shares one tray context; it is created by the first Form_Load
        /// only, and later instances reuse it.
        /// </summary>
        public static ApplicationTrayContext AppTray = null;

        /// <summary>
        /// These names are appended straight to LoginHelper.UserPath with nothing in between.
        /// USERPHOTO ends in a separator and names a directory; the rest name files.
        /// </summary>
        public const string GROUPXML = "GROUPXML";//xml:组织结构
        public const string USERXML = "USERXML";//xml:用户信息
        public const string SIMPLERECORD = "SIRD";//xml:单人聊天记录
        public const string MULTIRECORD = "MURD";//xml:多人聊天记录
        public const string MSGSTYLE = "MSGSTYLE";//xml:服务端有,此枚举值为完成聊天内容动态文字风格
        public const string USERPHOTO = "UserPhoto/";//Directory:用户头像

        public const string OFTENCONTACT = "OFTENCONTACT";//xml:常用联系人
        public const string DEFINEGROUP = "DEFINEGROUPE";//xml:自定义组
        public const string OFTENGROUP = "OFTENGROUP";//xml:常用部门

        /// <summary>
        /// Image file names that InitMainStyle and NodeMouseHover append to ImagePath; a missing
        /// file shows up as a null image, which those methods tolerate.
        /// </summary>
        private string CustomerLogoFrame = "CustomerLogoFrame.png";//客户Logo框架图图片
        private string CustomerLogo = "CustomerLogo.bmp";//客户Logo图片
        private string DownLineMsgCount = "DownLineMsgCount.png";//HeadTip:0条未读消息(点击查看)
        private string UnReadMsgCount = "UnReadMsgCount.png";//HeadTip:0条离线消息(点击查看)
        private string Struct = "Struct.png";//tpStruct按钮图片
        private string AddressBook = "AddressBook.png";//tpAddressBook按钮图片
        private string WebStationLink = "WebStationLink.png";//tpWebStationLink按钮图片


        /// <summary>
        /// Filled by a right-click on a user in tvStruct and read by SendSms, which empties both
        /// afterwards, so an SMS always needs a fresh right-click first.
        /// </summary>
        private string _mobileNumber;//手机号
        private string _receiverName;//接收消息人姓名

        /// <summary>
        /// Makes sure the message-server connection is started only by the first USERXML reply, not
        /// by every later refresh.
        /// </summary>
        private bool isfirstConnectOnlineServer = true;//是否为首次连接

        #endregion

        #region Variable

        /// <summary>
        /// 当前用户信息
        /// </summary>
        private IFriendItem _own;
        /// <summary>
        /// Set by BindUser when the logged-in user's row is bound; NodeMouseDoubleClick reads it to
        /// add the user to each new chat.
        /// </summary>
        public IFriendItem Own { get { return _own; } }

        /// <summary>
        /// 连接在线服务器Socket用于通讯录,更新状态
        /// </summary>
        private static ReaderWriterLock rw = new ReaderWriterLock();
        /// <summary>
        /// The current online-state connection; ConnectOnlineServer replaces it on each reconnect,
        /// and Form_Closing closes it.
        /// </summary>
        private AsySocket socket = null;
        /// <summary>
        /// False until the login handshake has been sent on the current connection; socket_OnClosed
        /// resets it so a reconnect sends the handshake again.
        /// </summary>
        private bool isConnected = false;//是否初始化

        /// <summary>
        /// 记录连接次数，超过5次退出系统
        /// </summary>
        private int connectTime = 0;

        /// <summary>
        /// 判断结构(索引0)还是联系人(索引1)在最上层
        /// </summary>
        private byte _struct_contact = 1;

        /// <summary>
        /// 检查是否在线,以下线请重新连接
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        #endregion

        #region delegate

        /// <summary>
        /// Carries one received line from the socket thread to ReceiveMessage on the UI thread.
        /// </summary>
        private delegate void MsgRef(string msg);

        /// <summary>
        /// Matches ShowNewChatMsgForm so SendMsgToForm can BeginInvoke it with the 18 values in
        /// this exact order; ShowOldChatMsg below does the same for OldChatMsgForm with a form in
        /// place of the name.
        /// </summary>
        public delegate void ShowNewChatMsg(string formName, string pids, string sender, string senderName, string context,
           string msgType, string time, string attachFile, string fileName, string attachSize, string attachTextIndexs,
            string font, string italic, string bold, string underline, string strikeout, string fontsize, string fontcolor);

        public delegate void ShowOldChatMsg(frmChatForm form, string pids, string sender, string senderName, string context,
           string msgType, string time, string attachFile, string fileName, string attachSize, string attachTextIndexs,
            string font, string italic, string bold, string underline, string strikeout, string fontsize, string fontcolor);
        #endregion

        /// <summary>
        /// Runs the login before building the window, so the form may be left empty when login is
        /// refused.
        /// </summary>
        public frmMain()
        {
            // Switches off the WinForms check that throws when a control is used from a thread
            // other than the one that created it; the setting is process-wide.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Modal: the constructor waits here until the login dialog closes; if LoginAccess is
            // false no component is created and no handler is attached.
            frmLogin login = new frmLogin();
            login.ShowDialog();
            if (login.LoginAccess)
            {
                InitializeComponent();
                InitMainStyle();//初始化主界面配置
                // _struct_contact starts at 1, so this first call with 0 passes the guard and
                // really shows tvStruct and hides tvContact.
                SwitchContactAndStruct(0);//初始化默认显示tvStruct
                InitEvents();//初始化事件
            }
        }

        /// <summary>
        /// Empty on purpose. MethodInvoker.BeginInvoke runs it on a thread-pool thread and then
        /// calls the AsyncCallback on that thread, which is where the real work happens
        /// (frmHideCallback; SomeBodyOnlineState hands its work on to the UI thread).
        /// </summary>
        private void MyEvents() { }
        /// <summary>
        /// Wires all runtime handlers once, after InitializeComponent has created the controls they
        /// refer to.
        /// </summary>
        private void InitEvents()
        {
            Load += (sender, e) => { Form_Load(); };
            FormClosing += (sender, e) => { Form_Closing(); };
            SizeChanged += (sender, e) => { FormSizeChanged(); };

            #region StripButton Click
            // Both buttons go through one method that tells them apart by control Name, so
            // renaming either button changes which branch runs.
            btnContact.Click += (sender, e) => { Struct_Click(btnContact.Name); };
            btnStruct.Click += (sender, e) => { Struct_Click(btnStruct.Name); };
            #endregion

            #region TreeView Event
            // Each tree passes its own Name so shared handlers know the source; the tree handlers
            // here do not use that name yet.
            this.tvStruct.NodeMouseDoubleClick += (sender, e) => { NodeMouseDoubleClick(tvStruct.Name, e); };
            this.tvContact.NodeMouseDoubleClick += (sender, e) => { NodeMouseDoubleClick(tvContact.Name, e); };

            this.tvStruct.NodeMouseHover += (sender, e) => { NodeMouseHover(tvStruct.Name, e); };
            this.tvContact.NodeMouseHover += (sender, e) => { NodeMouseHover(tvContact.Name, e); };

            this.tvStruct.NodeMouseClick += (sender, e) => { NodeMouseClick(tvStruct.Name, e); };
            this.tvContact.NodeMouseClick += (sender, e) => { NodeMouseClick(tvContact.Name, e); };

            // Dragging is wired for tvStruct only; users dragged from tvContact start no drag.
            this.tvStruct.ItemDrag += (sender, e) => { Struct_ItemDrag((sender as TreeView).Name, e); };

            // Right-click handling is separate per tree because each sets up a different context
            // menu before it opens.
            this.tvStruct.MouseDown += tvStruct_MouseDown;
            this.tvContact.MouseDown += tvContact_MouseDown;
            #endregion

            #region Menu Click
            // MenuStrip.ItemClicked fires for the strip's own items, here mIFile and mIContact;
            // the drop-down entries are handled by the Click handlers attached in the designer.
            this.menuStripTop.ItemClicked += (sender, e) =>
            {
                if (e.ClickedItem is ToolStripMenuItem)
                {
                    MenuStripClick((e.ClickedItem as ToolStripMenuItem).Name);
                }
            };
            this.contextMenu.ItemClicked += (sender, e) =>
            {
                if (e.ClickedItem is ToolStripMenuItem)
                    ContextMenuClick((e.ClickedItem as ToolStripMenuItem).Name);
            };
            this.contextMenu2.ItemClicked += (sender, e) =>
            {
                if (e.ClickedItem is ToolStripMenuItem)
                    ContextMenu2_Click((e.ClickedItem as ToolStripMenuItem).Name);
            };
            #endregion
        }

        #region Event

        /// <summary>
        /// 主界面Load方法
        /// </summary>
        private void Form_Load()
        {
            // Only the first main window creates the tray; InitUserInfo below writes to AppTray,
            // so this must run before it.
            if (AppTray == null)
            {
                AppTray = new ApplicationTrayContext();
                AppTray.TrayText = this.Text;
                AppTray.Show(this);
            }

            #region 开启设置了的功能
            // The tray icon cycles while the connection is being set up; the USERXML reply in
            // ReceiveMessage stops it.
            AppTray.StartCycleIcons();//通讯中开启托盘图标
            #endregion

            // Fills the header and tray text from LoginHelper before any network traffic.
            InitUserInfo();
            // Shows the cached organisation from the last session at once, so the tree is filled
            // before the server answers.
            ReadLocalStruct();
            try
            {
                // On failure the message is shown and ReConnectOnlineServer retries, counting
                // attempts in connectTime.
                ConnectOnlineServer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "系统将重新连接", "重新连接在线Socket");
                ReConnectOnlineServer();
            }

            // Gives the new link a second before the first request; RefreshStruct's reply starts
            // the chain in ReceiveMessage: group XML, then user XML, then message style.
            Thread.Sleep(1000);
            RefreshStruct();

            // Runs after the structure request so the user folder and record files exist before
            // any chat record is written.
            InitLocalRecordFile();

            #region 设置窗口显示和隐藏的效果

            // Every 5 s CheckOnline probes both links; ConnectMessageServer also waits this
            // Interval before it retries.
            timer.Interval = 5000;
            timer.Enabled = true;
            timer.Tick += (sender, e) => { CheckOnline(); };

            // Puts the window 30 px left of the right edge of the primary working area and 30 px
            // from the top; with width 1920 and form width 210, X is 1680.
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Size.Width - 30, 30);

            //启动窗口停靠隐藏
            new System.Windows.Forms.MethodInvoker(this.MyEvents).BeginInvoke(new System.AsyncCallback(this.frmHideCallback), null);
            #endregion
        }

        /// <summary>
        /// 窗体关闭处理
        /// </summary>
        private void Form_Closing()
        {
            // Closing the main window ends the online-state link and asks the shared tray to exit
            // the application.
            this.socket.LinkObject.Close();
            if (AppTray != null)
                AppTray.ExitApplication();
        }

        /// <summary>
        /// 初始化主界面风格
        /// </summary>
        private void InitMainStyle()
        {
            // Applies colours and images after InitializeComponent, overriding the designer values
            // for the separator lines, tabs and strip buttons.
            lblLineDeep.BackColor = Color.FromArgb(BorderR, BorderG, BorderB);
            lblLineDeep1.BackColor = Color.FromArgb(BorderR, BorderG, BorderB);
            lblLineLight.BackColor = Color.FromArgb(InnerBorderR, InnerBorderG, InnerBorderB);
            lblLineLight1.BackColor = Color.FromArgb(InnerBorderR, InnerBorderG, InnerBorderB);

            #region 客户Logo
            Image frame = null;
            Image logo = null;
            try
            {
                // If either file cannot be loaded, reading Width below throws
                // NullReferenceException, which the catch turns into no logo at all.
                frame = LoadImage(ImagePath + CustomerLogoFrame);
                logo = LoadImage(ImagePath + CustomerLogo);
                // Centres the logo inside the frame with integer division; a 63x63 frame and a
                // 48x48 logo give 31 - 24 = 7 for both left and top.
                int left = frame.Width / 2 - logo.Width / 2;
                int top = frame.Height / 2 - logo.Height / 2;
                // When the logo is not smaller than the frame in both directions, the frame is
                // shown alone and the logo is discarded.
                if (left <= 0 || top <= 0)
                {
                    picLogo.Image = frame;
                    picLogo.Size = frame.Size;
                    // The frame now belongs to picLogo, so it is nulled to keep the finally block
                    // from disposing an image still on screen.
                    frame = null;
                }
                else
                {
                    // A new bitmap the size of the frame is cleared to white, the frame drawn at
                    // 0,0 and the logo at its centred offset; both originals are disposed in
                    // finally, so only the composed copy stays.
                    Bitmap composed = new Bitmap(frame, frame.Width, frame.Height);
                    Graphics g = Graphics.FromImage(composed);
                    g.Clear(Color.White);
                    g.DrawImageUnscaledAndClipped(frame, new Rectangle(0, 0, frame.Width, frame.Height));
                    g.DrawImageUnscaledAndClipped(logo, new Rectangle(left, top, logo.Width, logo.Height));
                    g.Dispose();
                    picLogo.Image = composed;
                    picLogo.Size = composed.Size;
                }
            }
            catch (NullReferenceException) { }
            finally
            {
                if (frame != null) frame.Dispose();
                if (logo != null) logo.Dispose();
            }
            #endregion

            #region 消息数图片
            try
            {
                // A missing image leaves the label with a null Image, which shows just the text.
                Image downlineImage = LoadImage(ImagePath + DownLineMsgCount);
                Image unreadImage = LoadImage(ImagePath + UnReadMsgCount);
                lblDownlineMsgCount.Image = downlineImage;
                lblUnReadMsgCount.Image = unreadImage;
            }
            catch (NullReferenceException) { }
            #endregion

            #region 选项卡
            tabControl.BorderColor = Color.FromArgb(BorderR, BorderG, BorderB);
            tabControl.BaseColor = Color.FromArgb(BorderR, BorderG, BorderB);

            // Each tab image is added only when it loaded; a page whose ImageKey has no image in
            // the list is drawn without an icon.
            ImageList tabImages = new ImageList();
            Image img = LoadImage(ImagePath + Struct);
            if (img != null) tabImages.Images.Add("Struct", img);
            img = LoadImage(ImagePath + AddressBook);
            if (img != null) tabImages.Images.Add("AddressBook", img);
            img = LoadImage(ImagePath + WebStationLink);
            if (img != null) tabImages.Images.Add("WebStationLink", img);
            tabControl.ImageList = tabImages;
            // Keys must match the names used in Images.Add above.
            tpStruct.ImageKey = "Struct";
            tpAddressBook.ImageKey = "AddressBook";
            tpWebStationLink.ImageKey = "WebStationLink";
            #endregion

            // BaseColor is a property of the ButtonExt control; both strip buttons get the same
            // colour.
            btnStruct.BaseColor = Color.FromArgb(StripButtonR, StripButtonG, StripButtonB);
            btnContact.BaseColor = Color.FromArgb(StripButtonR, StripButtonG, StripButtonB);
        }

        /// <summary>
        /// 切换显示组织结构(0)或联系人(1)
        /// </summary>
        /// <param name="sw"></param>
        private void SwitchContactAndStruct(byte sw)
        {
            // sw 0 shows tvStruct, 1 shows tvContact; the guard skips the work when the requested
            // tree is already on top, and _struct_contact is updated last.
            switch (sw)
            {
                case 0:
                    // The tree is docked Top, so its height is set by hand to the page minus both
                    // 23 px buttons; the designer page of 462 leaves 416.
                    if (_struct_contact == 0) break;
                    tvContact.Visible = false;
                    tvStruct.Visible = true;
                    // Visible must change before Height and Focus so the focused tree is the one
                    // on screen.
                    tvStruct.Height = tpStruct.Height - btnStruct.Height - btnContact.Height;
                    tvStruct.Focus();
                    break;
                case 1:
                    if (_struct_contact == 1) break;
                    tvContact.Visible = true;
                    tvStruct.Visible = false;
                    tvContact.Height = tpStruct.Height - btnStruct.Height - btnContact.Height;
                    tvContact.Focus();
                    break;
            }
            _struct_contact = sw;
        }

        /// <summary>
        /// 单击组织结构或联系人按钮
        /// </summary>
        /// <param name="buttonName"></param>
        private void Struct_Click(string buttonName)
        {
            // Decides by button Name; any name other than btnContact refreshes and shows the
            // organisation tree.
            if (buttonName == "btnContact")
            {
                // Contact groups are rebuilt from local files on each click: recent chats from the
                // two record files, then favourites, favourite departments and custom groups, each
                // into the root node with the matching key.
                MessageLocalOperation operation = new MessageLocalOperation(LoginHelper.UserPath + SIMPLERECORD, LoginHelper.UserPath + MULTIRECORD);
                operation.GetRecordList(tvContact.Nodes["tnZJLXR"], LoginHelper.UserPath + USERXML);
                operation.GetOftenConatactPerson(tvContact.Nodes["tnCYLXR"], LoginHelper.UserPath, OFTENCONTACT);
                operation.GetOftenGroupPerson(tvContact.Nodes["tnCYBM"], LoginHelper.UserPath, OFTENGROUP);
                operation.GetDefineGroup(tvContact.Nodes["tnZDYZ"], LoginHelper.UserPath, DEFINEGROUP);
                SwitchContactAndStruct(1);
            }
            else
            {
                // Sends only the request; the tree is updated later when the replies reach
                // ReceiveMessage, while SwitchContactAndStruct shows the current content right
                // away.
                RefreshStruct();
                SwitchContactAndStruct(0);
            }
        }

        /// <summary>
        /// 窗体大小改变时调整树高度
        /// </summary>
        private void FormSizeChanged()
        {
            // Only the visible tree is resized; the hidden one is sized when
            // SwitchContactAndStruct shows it.
            if (tvContact.Visible)
                tvContact.Height = tpStruct.Height - btnStruct.Height - btnContact.Height;
            else
                tvStruct.Height = tpStruct.Height - btnStruct.Height - btnContact.Height;
        }

        /// <summary>
        /// 间隔时间检查是否在线
        /// </summary>
        private void CheckOnline()
        {
            //Socket Test
            try
            {
                // A failed send on the online-state socket only adds one to connectTime; this
                // method starts no reconnect of that link.
                socket.ASend("Test" + AsySocket.EndChar);
            }
            catch
            {
                connectTime++;
            }
            //Message Test
            try
            {
                // Writes straight to the message client's socket, outside MsgClient's own send
                // method.
                Socket s = msgClient.SendSocket;
                // Two-byte probe whose first byte is 1 and second keeps its default 0.
                byte[] testTag = new byte[2];
                testTag[0] = 1;
                s.Send(testTag);//避免消息Server当前链接没有信息发送要求,导致该Socket被释放
            }
            catch
            {
                // Each failed message probe starts another connection thread, even while an
                // earlier one is still retrying.
                new Thread(ReConnectionMessageServer).Start();//连接Message服务器

                //超过5次退出系统
                if (connectTime >= 5)
                {
                    // The limit is checked before the increment: with the message probe failing on
                    // ticks 1 to 5, connectTime goes 1 to 5, and tick 6 sees 5 and closes the
                    // form.
                    timer.Enabled = false;
                    MessageBox.Show("连接次数超过5次未能正常登录，请退出重新登录！");
                    this.Close();
                }
                connectTime++;
            }
        }

        /// <summary>
        /// 初始化文件存储结构
        /// </summary>
        private void InitLocalRecordFile()
        {
            // Nothing is created when the login left no user path.
            if (string.IsNullOrEmpty(LoginHelper.UserPath)) return;
            string simpleRecord = LoginHelper.UserPath + SIMPLERECORD;
            string multiRecord = LoginHelper.UserPath + MULTIRECORD;
            string userPhoto = LoginHelper.UserPath + USERPHOTO;

            //Mkdir
            if (!FileUtil.IsExistDirectory(simpleRecord))
                FileUtil.CreateDirectory(FilePlus.ApplicationPath() + LoginHelper.UserPath);//用户文件夹
            if (!FileUtil.IsExistFile(userPhoto))
                FileUtil.CreateDirectory(userPhoto);//用户头像

            //Init File
            XmlHelper xmlHelper = null;
            // Constructs an XmlHelper with root RecordList only for record files that do not exist
            // yet; when both are new, only the second helper is kept and disposed.
            if (!FileUtil.IsExistFile(simpleRecord)) xmlHelper = new XmlHelper(simpleRecord, "RecordList");
            if (!FileUtil.IsExistFile(multiRecord)) xmlHelper = new XmlHelper(multiRecord, "RecordList");
            if (xmlHelper != null) xmlHelper.Dispose();
        }

        /// <summary>
        /// 初始化窗口UI
        /// </summary>
        private void InitUserInfo()
        {
            // Shows the name and account number, e.g. name (1000).
            lblUserName.Text = LoginHelper.UserName + "(" + LoginHelper.UserPid + ")";
            AppTray.TrayText = "星辰帐号：" + LoginHelper.UserPid;
        }

        /// <summary>
        /// 向在线服务器请求XML
        /// </summary>
        /// <param name="markDefine"></param>
        private void SendXMLRequest(string markDefine)
        {
            // Builds mark|id plus AsySocket.EndChar; organisation XML is asked per company
            // (UserCid), everything else per person (UserPid).
            if (markDefine == MsgMarkDefine.FORGROUPXML)//组织结构按公司请求
                socket.ASend(markDefine + "|" + LoginHelper.UserCid + AsySocket.EndChar);
            else
                socket.ASend(markDefine + "|" + LoginHelper.UserPid + AsySocket.EndChar);
        }

        /// <summary>
        /// 刷新组织结构
        /// </summary>
        private void RefreshStruct()
        {
            // Only a SocketException is ignored here, so a refresh while the link is down does
            // nothing and waits for the reconnect.
            try
            {
                SendXMLRequest(MsgMarkDefine.FORGROUPXML);
            }
            catch (SocketException) {}
        }

        /// <summary>
        /// 从本地XML读取组织结构
        /// </summary>
        private void ReadLocalStruct()
        {
            // Groups must be bound before users, because BindUser skips every user whose company
            // or group node is missing.
            if (string.IsNullOrEmpty(LoginHelper.UserPath)) return;

            string xmlFilePath = LoginHelper.UserPath + GROUPXML;
            if (!FileUtil.IsExistDirectory(xmlFilePath)) FileUtil.CreateDirectory(LoginHelper.UserPath);
            if (!FileUtil.IsExistFile(xmlFilePath)) return;

            // Malformed XML is ignored, leaving an empty DataSet, and the method returns when no
            // table was read.
            DataSet ds = new DataSet();
            try { ds.ReadXml(xmlFilePath); }
            catch (System.Xml.XmlException) { }
            if (ds.Tables.Count == 0) return;
            BindGroup(ds.Tables[0]);//GroupList

            // The user file is read only after the group file gave a table; without groups, users
            // are not loaded either.
            xmlFilePath = LoginHelper.UserPath + USERXML;
            if (!FileUtil.IsExistFile(xmlFilePath)) return;
            ds = new DataSet();
            try { ds.ReadXml(xmlFilePath); }
            catch (System.Xml.XmlException) { }
            if (ds.Tables.Count == 0) return;
            BindUser(ds.Tables[0]);//UserList

            ds.Dispose();
        }

        /// <summary>
        /// 绑定组织结构树
        /// </summary>
        /// <param name="dt"></param>
        private void BindGroup(DataTable dt)
        {
            // Builds a two-level tree, company node keyed by CID and group node keyed by
            // GroupCode; calling it again updates names in place and adds only new groups, so
            // refreshes do not duplicate nodes.
            string gid, cid, headName, childName;
            TreeViewItem child;
            foreach (DataRow dr in dt.Rows)
            {
                cid = dr["CID"].ToString();
                gid = dr["GroupCode"].ToString();
                headName = dr["CompanyNameSI"].ToString();
                childName = dr["GroupName"].ToString();

                // Existing company: rename a known group or add a new one under it.
                if (tvStruct.Nodes.ContainsKey(cid))
                {
                    if (tvStruct.Nodes[cid].Nodes.ContainsKey(gid))
                    {
                        tvStruct.Nodes[cid].Nodes[gid].Text = childName;
                    }
                    else
                    {
                        child = CreateFriendItem(FriendItemdType.Group, gid, childName, 0, false, "", "", "", "");
                        tvStruct.Nodes[cid].Nodes.Add(child);
                    }
                }
                else
                {

                    // New company: created together with its first group and added at the end of
                    // the root list.
                    TreeViewItem head = CreateFriendItem(FriendItemdType.Company, cid, headName, 0, false, "", "", "", "");
                    child = CreateFriendItem(FriendItemdType.Group, gid, childName, 0, false, "", "", "", "");
                    head.Nodes.Add(child);

                    tvStruct.Nodes.Add(head);
                }
                // The company caption is rewritten for each row, so the last row for a CID decides
                // its name.
                tvStruct.Nodes[cid].Text = headName;
            }
        }

        /// <summary>
        /// 绑定用户结构树
        /// </summary>
        /// <param name="dt"></param>
        private void BindUser(DataTable dt)
        {
            // Walks the user rows online first and puts each user under its company and group,
            // creating or updating nodes by UserPID.
            DataView view = new DataView(dt);
            // Online rows come first in either column type, as True sorts above False both as
            // booleans and as strings.
            view.Sort = "OnLine DESC";

            string UserCID, UserGroupCode, UserPID, UserName, UserPhone, UserMobile, UserPostName, UserGroupName;
            int UserSex;
            bool OnLine;
            TreeViewItem child;

            for (int i = 0; i < view.Count; i++)
            {
                // Stores the logged-in user's sex from this row into LoginHelper.
                if (view[i]["UserPID"].ToString() == LoginHelper.UserPid)
                {
                    LoginHelper.UserSex = view[i]["UserSex"].ToString();
                }
                #region split
                UserCID = view[i]["UserCID"].ToString();
                UserGroupCode = view[i]["UserGroupCode"].ToString();
                UserPID = view[i]["UserPID"].ToString();
                UserName = view[i]["UserName"].ToString();
                // int.Parse and bool.Parse throw on an empty or malformed value, which stops the
                // whole bind at that row.
                UserSex = int.Parse(view[i]["UserSex"].ToString());
                UserPhone = view[i]["UserTel"].ToString();
                UserMobile = view[i]["UserMobile"].ToString();
                UserPostName = view[i]["UserPostName"].ToString();
                UserGroupName = view[i]["UserGroupName"].ToString();
                OnLine = bool.Parse(view[i]["OnLine"].ToString());
                #endregion
                // Users whose company or group is not in the tree are skipped, so the tree shows
                // only structure this user received.
                if (!tvStruct.Nodes.ContainsKey(UserCID)) continue;//访问不到该组织架构
                if (!tvStruct.Nodes[UserCID].Nodes.ContainsKey(UserGroupCode)) continue;//访问不到该组织架构
                if (tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Nodes.ContainsKey(UserPID))//获取已有
                {
                    (tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Nodes[UserPID] as TreeViewItem).FriendName = UserName;
                    (tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Nodes[UserPID] as TreeViewItem).FriendSex = UserSex;
                    (tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Nodes[UserPID] as TreeViewItem).Online = OnLine;
                    // An existing node is reused for _own so later chats refer to the node in the
                    // tree.
                    if (view[i]["UserPID"].ToString() == LoginHelper.UserPid) _own = tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Nodes[UserPID] as TreeViewItem;

                    //SET State
                    if (OnLine)
                        SomeoneOnline(tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Nodes[UserPID] as TreeViewItem);//在线，排到在线列表
                    else
                        SomeoneDownline(tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Nodes[UserPID] as TreeViewItem);//下线
                }
                else//为每个用户赋值
                {
                    // New nodes go through InsertSomeone, which keeps online users above offline
                    // ones in the group.
                    child = CreateFriendItem(FriendItemdType.User, UserPID, UserName, UserSex, OnLine, UserPhone, UserMobile, UserPostName, UserGroupName);
                    if (view[i]["UserPID"].ToString() == LoginHelper.UserPid) _own = child;
                    InsertSomeone(child, tvStruct.Nodes[UserCID].Nodes[UserGroupCode]);
                }
                // Opens the logged-in user's own company and group so they are visible after each
                // bind.
                if (UserPID == LoginHelper.UserPid)
                {
                    tvStruct.Nodes[UserCID].Expand();
                    tvStruct.Nodes[UserCID].Nodes[UserGroupCode].Expand();
                }

            }//for
        }
      
        /// <summary>
        /// 拖动tvStruct节点
        /// </summary>
        /// <param name="tvName"></param>
        /// <param name="e"></param>
        private void Struct_ItemDrag(string tvName, ItemDragEventArgs e)
        {
            // Only user nodes can be dragged; company and group nodes start no drag.
            if (!((e.Item as TreeViewItem).ItemType == FriendItemdType.User))//只有用户才能拖动
                return;

            IFriendItem dragItem = e.Item as TreeViewItem;
            // The item is offered with the Copy effect, so a target may copy it but the source
            // node stays.
            this.DoDragDrop(dragItem, DragDropEffects.Copy);
        }

        /// <summary>
        /// Runs on a thread-pool thread for the life of the window, polling every 300 ms to slide
        /// the form up out of view or back down.
        /// </summary>
        private void frmHideCallback(IAsyncResult ar)
        {
            try
            {
                Rectangle rectScr = new Rectangle(this.Left, this.Top, this.Right, this.Bottom);
                while (true)
                {
                    rectScr = new Rectangle(this.Left, this.Top, this.Right, this.Bottom);
                    // Window pushed above the screen and cursor over it: show it fully by moving
                    // its top to 0.
                    if (this.Top < 0 && frmMain.PtInRect(ref rectScr, Cursor.Position))//如果窗体在屏幕内
                    {
                        this.Top = 0;
                    }
                    else
                    {
                        // Window within 5 px of the top, cursor away and Tag unset: move it up so
                        // 5 px stay visible; a height of 597 gives Top = -592. A non-null Tag
                        // stops the hiding.
                        if (this.Top < 5 && !frmMain.PtInRect(ref rectScr, Cursor.Position) && this.Tag == null)
                        {
                            this.Top = 5 - this.Height;
                        }
                    }
                    // Any exception ends the loop through the empty catch, and the window then
                    // stays where it is.
                    System.Threading.Thread.Sleep(300);
                }
            }
            catch
            {
            }
        }
    

        /// <summary>
        /// 连接服务器Socket
        /// </summary>
        private void ConnectOnlineServer()
        {
            // Opens the online-state link, starts receiving, sends the login handshake once per
            // connection and resets connectTime on success.
            try
            {
                // A previous socket is closed if still connected and released before a new one is
                // made.
                if (socket != null)
                {
                    if (socket.LinkObject.Connected)
                    {
                        socket.LinkObject.Close();
                    }
                    socket = null;
                }

                // A new AsySocket for each attempt, given the first address from LocalHostInfo and
                // port 0.
                socket = new AsySocket(new LocalHostInfo().IPs[0], 0);//IPv4,IPv6

                // Handlers are attached before BeginAcceptData starts the receive loop.
                socket.OnStringDataAccept += new StringDataAcceptHandler(socket_OnStringDataAccept);
                socket.OnClosed += new AsySocketClosedEventHandler(socket_OnClosed);

                // Connect returns once the connection is made (or throws), so the receive loop and
                // the first send below start on a connected socket.
                socket.LinkObject.Connect(LoginHelper.OnlineServer, LoginHelper.OnlinePort);
                // Short pauses after Connect and after starting the receive loop, before the
                // handshake below is sent.
                Thread.Sleep(100);
                socket.BeginAcceptData();


                Thread.Sleep(50);
                //首次连接客户端
                if (!isConnected)
                {
                    //连接请求
                    string msg = MsgMarkDefine.SUCCESSMESSAGE + "|" + LoginHelper.UserCid + "|" + LoginHelper.UserGroupCode + "|" + LoginHelper.UserPid + "|";

                    // Handshake fields are SUCCESSMESSAGE|company|group|person| plus EndChar.
                    socket.ASend(msg + AsySocket.EndChar);
                    isConnected = true;
                }

                //连接成功
                connectTime = 0;
            }
            catch (Exception)
            {
                // Any failure becomes a plain Exception carrying only this text; callers add their
                // retry notice to it.
                throw new Exception("主界面连接在线Socket时");
            }
        }

        /// <summary>
        /// 异步连接返回
        /// </summary>
        /// <param name="ir"></param>
        private void RequestCallBack(IAsyncResult ir)
        {
            try
            {
                socket.LinkObject = (Socket)ir.AsyncState;
                socket.LinkObject.EndConnect(ir);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 重新连接服务器刷新组织结构
        /// </summary>
        private void ReConnectOnlineServer()
        {
            // Each attempt counts first, so with connectTime at 0 a failing link is tried at
            // counts 1 to 4 and the form closes at count 5.
            try
            {
                // Shares connectTime with CheckOnline, so probe failures also bring this limit
                // closer.
                connectTime++;
                //太多次尝试无用 退出系统
                if (connectTime >= 5)
                {
                    timer.Enabled = false;
                    MessageBox.Show("服务器关闭或出现异常,连接次数超过5次未能正常登录，请退出重新登录！");
                    this.Close();
                    return;
                }

                // A failure here lands in the catch below, which shows the message and calls this
                // method again, counting once more.
                ConnectOnlineServer();
                Thread.Sleep(1000);
                RefreshStruct();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "系统将重新连接", "重新连接Socket");
                ReConnectOnlineServer();
            }
        }

        /// <summary>
        /// 连接消息服务器
        /// </summary>
        private void ConnectMessageServer()
        {
            // Runs on its own thread: connects, sends the request line, then blocks in
            // ReceiveString until the connection fails.
            if (msgClient != null)
            {
                try
                {
                    msgClient.Close();
                }
                catch { }
            }
            // msgClient is replaced before connecting, so CheckOnline's probe already uses the new
            // client.
            msgClient = new MsgClient();
            msgClient.Host = LoginHelper.MessageServer;
            msgClient.Port = LoginHelper.MessagePort;
            //本线程只关闭自己建立的连接:重连线程会把msgClient换成它的新连接
            IMsgClient client = msgClient;
            try
            {
                msgClient.Connect();

                // The first line sent is a FORREQUEST carrying this user's UserPid and the current
                // time; the other fields are left empty.
                string initString = MsgMarkDefine.GetSendString(MsgMarkDefine.FORREQUEST, LoginHelper.UserPid, null, null, null, DateTime.Now, 0, false, null, null, null);
                msgClient.SendString(msgClient.SendSocket, initString);

                // Does not return normally; only an exception leaves the receive loop.
                ReceiveString(msgClient);
            }
            catch
            {
                // Waits one online-check interval (5 s), then retries on a new thread unless the
                // online check has started a newer connection meanwhile; this thread then closes
                // its own client in finally and ends.
                Thread.Sleep(timer.Interval);
                if (client == msgClient) ReConnectionMessageServer();
            }
            finally
            {
                // Closes the client this thread created, not whatever msgClient holds by then.
                client.Close();
            }
        }

        /// <summary>
        /// 重新连接消息服务器
        /// </summary>
        private void ReConnectionMessageServer()
        {
            // Connecting happens on a new thread so neither the timer tick nor the failed thread
            // waits on the network.
            try
            {
                new Thread(ConnectMessageServer).Start();//连接Message服务器
            }
            catch
            {
                ReConnectionMessageServer();
            }
        }

        //接收在线用户状态的数据
        private void socket_OnStringDataAccept(string AccepterID, string AcceptData)
        {
            // Raised by AsySocket off the UI thread for each received string.
            try
            {
                MsgRef mr = new MsgRef(ReceiveMessage);
                // BeginInvoke queues ReceiveMessage on the UI thread and returns, so the receive
                // loop keeps reading.
                this.BeginInvoke(mr, AcceptData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 关闭Socket
        /// </summary>
        /// <param name="SocketID"></param>
        /// <param name="ErrorMessage"></param>
        void socket_OnClosed(string SocketID, string ErrorMessage)
        {
            // On a lost link the tray starts cycling again and every user in the tree is marked
            // offline.
            AppTray.StartCycleIcons();//如果是解析到离线状态，则开启通讯闪烁
            LocalDownline();
            // Cleared before reconnecting so ConnectOnlineServer sends the login handshake on the
            // new link.
            isConnected = false;
            ReConnectOnlineServer();
        }

        /// <summary>
        /// 接收消息对象
        /// </summary>
        /// <param name="msg"></param>
        private void ReceiveMessage(string msg)
        {
            // Lines have the form mark|field|field...; a line without any '|' is ignored.
            string[] receiveString = msg.Split('|');
            if (receiveString.Length <= 1) return;
            #region swtich string
            switch (receiveString[0])//MessageType
            {
                // Stores the organisation XML and requests the user XML next; the tree is rebuilt
                // only when that second reply arrives.
                case MsgMarkDefine.FORGROUPXML:
                    //组XML,用户XML,记录XML
                    FileUtil.CreateText(LoginHelper.UserPath + GROUPXML, receiveString[1]);
                    // Chain step two: the user request goes per person.
                    SendXMLRequest(MsgMarkDefine.FORUSERXML);
                    break;
                case MsgMarkDefine.FORUSERXML:
                    //save user.xml
                    FileUtil.CreateText(LoginHelper.UserPath + USERXML, receiveString[1]);
                    // Rebuilds the tree from both freshly saved files.
                    ReadLocalStruct();//刷新Struct
                    if (isfirstConnectOnlineServer)
                    {
                        // The message-server link waits until the first user list is in place, so
                        // chat messages arrive after the tree can name senders.
                        new Thread(ConnectMessageServer).Start();
                        isfirstConnectOnlineServer = false;
                    }

                    // Chain step three; the style file is stored as received.
                    SendXMLRequest(MsgMarkDefine.MSGSTYLE);

                    //let the imgage disappear
                    AppTray.StopCycleIcons(true);
                    break;
                case MsgMarkDefine.MSGSTYLE:
                    FileUtil.CreateText(LoginHelper.UserPath + MSGSTYLE, receiveString[1]);
                    break;
                // Online and offline notices carry company, group and person in fields 1 to 3.
                case MsgMarkDefine.SUCCESSMESSAGE:
                                             //用户上线
                    SomeBodyOnlineState(tvStruct, receiveString[1], receiveString[2], receiveString[3], true);
                    break;
                case MsgMarkDefine.DOWNLINE:
                                              //用户下线
                    SomeBodyOnlineState(tvStruct, receiveString[1], receiveString[2], receiveString[3], false);
                    break;
                // This mark is accepted and ignored.
                case "486":
                                            //用户忙碌
                    break;
            }
        }
            #endregion
        

        #endregion


        /// <summary>
        /// 接收消息服务器端传递过来的消息
        /// </summary>
        /// <param name="client"></param>
        private void ReceiveString(IMsgClient client)
        {
            //设置线程池大小
            ThreadPool.SetMaxThreads(10, 10);
            // These limits are process-wide: at most 10 worker and 10 I/O threads, at least one
            // each, shared with frmHideCallback's endless loop and the MethodInvoker callbacks.
            ThreadPool.SetMinThreads(1, 1);

            // The loop has no exit of its own; an exception unwinds to ConnectMessageServer's
            // catch, which schedules a reconnect.
            while (true)
            {
                Socket clientSocket = client.SendSocket;
                string receiveString = client.CommonReceiveString(clientSocket);
                // A null result means nothing was read, and the loop polls again.
                if (receiveString == null)
                {
                    continue;
                }

                ReceiveMessageSocket socketMessage = new ReceiveMessageSocket(receiveString, clientSocket);

                // Each message is parsed on a pool thread, so two messages may be handled in a
                // different order than they arrived.
                ThreadPool.QueueUserWorkItem(ProcessingReceiveMessage, socketMessage);
            }
        }

        /// <summary>
        /// 解析消息内容
        /// </summary>
        /// <param name="socketMessage">SocketMessage返回参数</param>
        private void ProcessingReceiveMessage(object socketMessage)
        {
            // Runs on a pool thread; UI work is passed on by SendMsgToForm through BeginInvoke.
            string receiveString = ((ReceiveMessageSocket)socketMessage).ReceiveString;

            //解析收到的数据
            string[] receiveResult = MsgMarkDefine.GetReceiveString(receiveString);

            // Field 0 of the parsed message is its type; unknown types are dropped.
            switch (receiveResult[0])
            {
                case MsgMarkDefine.DOWNLINEMESSAGE:
                case MsgMarkDefine.CHATMESSAGE:
                case MsgMarkDefine.RECEIVEFILE:
                case MsgMarkDefine.SENDIMAGE:
                    //发送消息给主form
                    SendMsgToForm(receiveResult, receiveString);
                    break;
                case MsgMarkDefine.UPDATEPWDBACK:
                    #region 修改密码返回  1.Boolean 2.NotCorrect/Error
                    // Password reply: field 1 is true or false, and on false field 2 is error or
                    // notcorrect; any other value shows nothing.
                    if (receiveResult[1] == "true")
                        MessageBox.Show("修改密码成功!");
                    else if (receiveResult[1] == "false")
                    {
                        if (receiveResult[2] == "error")
                            MessageBox.Show("服务器处理错误,请重试");
                        else if (receiveResult[2] == "notcorrect")
                            MessageBox.Show("输入密码不正确!");
                    }
                    #endregion
                    break;

            }
        }

        /// <summary>
        /// 在相应的聊天窗口解析并接受消息
        /// </summary>
        /// <param name="receiveString"></param>
        /// <param name="receiveStr"></param>
        private void SendMsgToForm(string[] receiveString, string receiveStr)
        {
            // Needs at least 22 fields, since index 21 is read without a check; shorter messages
            // are dropped.
            if (receiveString == null || receiveString.Length <= 21) return;

            // Field map: 1 sender, 2 sender name, 5 type, 7 content, 8 comma-separated participant
            // IDs, 10 chat form name, 11 to 13 attachment, 14 to 20 font style, 21 attachment text
            // indexes, 23 send time.
            string pids = receiveString[8];
            string formName = receiveString[10];
            string messageType = receiveString[5];
            string sender = receiveString[1];
            string senderName = receiveString[2];
            string context = receiveString[7];
            string attachFile = receiveString[11];
            string fileName = receiveString[12];
            string attachSize = receiveString[13];
            string attachTextIndexs = receiveString[21];

            // Defaults used when a field is absent: local receive time, 宋体 at 10.0, no styles,
            // colour 0.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string font = "宋体";
            string italic = "False", bold = "False", underline = "False", strikeout = "False", fontsize = "10.0", fontcolor = "0";
            if (receiveString.Length > 14)
            {
                try
                {
                    // With exactly 22 or 23 fields index 23 is out of range; the exception is
                    // caught and the local time stays.
                    time = receiveString[23];
                }
                catch { }

                font = receiveString[14];
                italic = receiveString[15];
                bold = receiveString[16];
                underline = receiveString[17];
                strikeout = receiveString[18];
                fontsize = receiveString[19];
                fontcolor = receiveString[20];
            }

            // Chat windows are found by Name, the same name sent in field 10, so a message reaches
            // the window that shares its conversation name.
            Form formChat = Application.OpenForms[formName];
            if (formChat == null)
            {
                if (InvokeRequired)
                {
                    ShowNewChatMsg showmessageEvent = new ShowNewChatMsg(this.ShowNewChatMsgForm);
                    BeginInvoke(showmessageEvent, new object[] { formName, pids, sender, senderName, context, messageType, time, attachFile, fileName, attachSize, attachTextIndexs, font, italic, bold, underline, strikeout, fontsize, fontcolor });
                }
                else
                {
                    ShowNewChatMsgForm(formName, pids, sender, senderName, context, messageType, time, attachFile, fileName, attachSize, attachTextIndexs, font, italic, bold, underline, strikeout, fontsize, fontcolor);
                }
            }
            else
            {
                // An open form with that name that is not a chat form means the message is
                // dropped.
                if (!(formChat is frmChatForm)) return;

                if (InvokeRequired)
                {
                    ShowOldChatMsg showmessageEvent = new ShowOldChatMsg(this.OldChatMsgForm);
                    BeginInvoke(showmessageEvent, new object[] { formChat as frmChatForm, pids, sender, senderName, context, messageType, time, attachFile, fileName, attachSize, attachTextIndexs, font, italic, bold, underline, strikeout, fontsize, fontcolor });
                }
                else
                {
                    OldChatMsgForm(formChat as frmChatForm, pids, sender, senderName, context, messageType, time, attachFile, fileName, attachSize, attachTextIndexs, font, italic, bold, underline, strikeout, fontsize, fontcolor);
                }
            }
        }

        /// <summary>
        /// 创建新form初始化
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="pids"></param>
        /// <param name="sender"></param>
        /// <param name="senderName"></param>
        /// <param name="context"></param>
        /// <param name="msgType"></param>
        /// <param name="time"></param>
        /// <param name="attachFile"></param>
        /// <param name="fileName"></param>
        /// <param name="attachSize"></param>
        /// <param name="attachTextIndexs"></param>
        /// <param name="font"></param>
        /// <param name="italic"></param>
        /// <param name="bold"></param>
        /// <param name="underline"></param>
        /// <param name="strikeout"></param>
        /// <param name="fontsize"></param>
        /// <param name="fontcolor"></param>
        private void ShowNewChatMsgForm(string formName, string pids, string sender, string senderName, string context,
            string msgType, string time, string attachFile, string fileName, string attachSize, string attachTextIndexs,
            string font, string italic, string bold, string underline, string strikeout, string fontsize, string fontcolor)
        {
            #region 创建聊天form
            //创建聊天界面传递的聊天用户
            SortedList<string, IFriendItem> users = new SortedList<string, IFriendItem>();
          
            // Reads USERXML again for each window it opens, so names reflect the latest download;
            // the file must give a first table or this throws.
            DataSet ds = new DataSet();
            ds.ReadXml(LoginHelper.UserPath + USERXML);
            string groupPerson = "";
            string pid;
            ListFriendItem child;
            DataRow[] rows;
            string instance_CID, instance_GroupCode;

            //从主form中 获取在线状态
            string[] splitPID = pids.Split(',');
            // Builds the participant list from the comma-separated IDs, e.g. 1001,1002 gives two
            // entries.
            for (int i = 0; i < splitPID.Length; i++)
            {
                pid = splitPID[i];
                rows = ds.Tables[0].Select("UserPID='" + EscapeFilterValue(pid) + "'");
                // An ID missing from the user file becomes an online guest named 游客 with sex 0.
                if (rows.Length == 0)
                {
                    child = new ListFriendItem();
                    child.FriendID = pid;
                    child.FriendName = "游客";
                    child.FriendSex = 0;
                    child.Online = true;
                    users.Add(pid, child);
                    groupPerson += "游客,";
                    continue;
                }

                child = new ListFriendItem();
                child.FriendID = pid;
                child.FriendName = rows[0]["UserName"].ToString();
                child.FriendSex = int.Parse(rows[0]["UserSex"].ToString());
                child.Online = bool.Parse(rows[0]["OnLine"].ToString());
                child.UserPhone = rows[0]["UserTel"].ToString();
                child.UserMobile = rows[0]["UserMobile"].ToString();
                child.UserPosition = rows[0]["UserPostName"].ToString();
                child.UserDepartment = rows[0]["UserGroupName"].ToString();

                instance_CID = rows[0]["UserCID"].ToString();
                instance_GroupCode = rows[0]["UserGroupCode"].ToString();

                // Online state from the live tree overrides the file value. When the user's company
                // or group is not in tvStruct, the file value stays.
                if (this.tvStruct.Nodes.ContainsKey(instance_CID) && this.tvStruct.Nodes[instance_CID].Nodes.ContainsKey(instance_GroupCode)
                    && this.tvStruct.Nodes[instance_CID].Nodes[instance_GroupCode].Nodes[pid] != null)
                    child.Online = (this.tvStruct.Nodes[instance_CID].Nodes[instance_GroupCode].Nodes[pid] as TreeViewItem).Online;

                // SortedList.Add throws ArgumentException if the same ID appears twice in pids.
                users.Add(pid, child);
                groupPerson += rows[0]["UserName"].ToString() + ",";
            }

            // Drops the trailing comma, so NameA,NameB, becomes NameA,NameB.
            if (groupPerson.Length > 0) groupPerson = groupPerson.Substring(0, groupPerson.Length - 1);

            ds.Dispose();

            frmChatForm form = new frmChatForm(users);
            #endregion

            form.Name = formName;
            // The window is shown and given 100 ms before the first message is appended.
            form.ShowPopup();
            Thread.Sleep(100);
            form.AppendMsgToList(pids, groupPerson, sender, senderName, context, msgType, time, attachFile, fileName, attachSize, attachTextIndexs, font, italic, bold, underline, strikeout, fontsize, fontcolor);
        }

        /// <summary>
        /// 更新聊天form
        /// </summary>
        /// <param name="form"></param>
        /// <param name="pids"></param>
        /// <param name="sender"></param>
        /// <param name="senderName"></param>
        /// <param name="context"></param>
        /// <param name="msgType"></param>
        /// <param name="time"></param>
        /// <param name="attachFile"></param>
        /// <param name="fileName"></param>
        /// <param name="attachSize"></param>
        /// <param name="attachTextIndexs"></param>
        /// <param name="font"></param>
        /// <param name="italic"></param>
        /// <param name="bold"></param>
        /// <param name="underline"></param>
        /// <param name="strikeout"></param>
        /// <param name="fontsize"></param>
        /// <param name="fontcolor"></param>
        private void OldChatMsgForm(frmChatForm form, string pids, string sender, string senderName, string context,
            string msgType, string time, string attachFile, string fileName, string attachSize, string attachTextIndexs,
            string font, string italic, string bold, string underline, string strikeout, string fontsize, string fontcolor)
        {
            #region 更新聊天界面传递的对象
            //创建聊天界面传递的聊天用户
            SortedList<string, IFriendItem> users = new SortedList<string, IFriendItem>();
            // Same lookup as for a new window, but unknown IDs are skipped and the online state
            // comes from the file only.
            DataSet ds = new DataSet();
            ds.ReadXml(LoginHelper.UserPath + USERXML);
            string groupPerson = "";

            string pid;
            DataRow[] rows;

            ListFriendItem child;

            //从主form中 获取在线状态
            string[] splitPID = pids.Split(',');
            for (int i = 0; i < splitPID.Length; i++)
            {
                pid = splitPID[i];
                rows = ds.Tables[0].Select("UserPID='" + EscapeFilterValue(pid) + "'");
                if (rows.Length == 0) continue;

                child = new ListFriendItem();
                child.FriendID = pid;
                child.FriendName = rows[0]["UserName"].ToString();
                child.FriendSex = int.Parse(rows[0]["UserSex"].ToString());
                child.Online = bool.Parse(rows[0]["OnLine"].ToString());
                child.UserPhone = rows[0]["UserTel"].ToString();
                child.UserMobile = rows[0]["UserMobile"].ToString();
                child.UserPosition = rows[0]["UserPostName"].ToString();
                child.UserDepartment = rows[0]["UserGroupName"].ToString();

                users.Add(pid, child);
                groupPerson += rows[0]["UserName"].ToString() + ",";
            }

            if (groupPerson.Length > 0) groupPerson = groupPerson.Substring(0, groupPerson.Length - 1);

            ds.Dispose();
            #endregion

            #region Update Form
            // The open window's participant list is replaced, not merged.
            form.ChatCollection = users;
            form.AppendMsgToList(pids, groupPerson, sender, senderName, context, msgType, time, attachFile, fileName, attachSize, attachTextIndexs, font, italic, bold, underline, strikeout, fontsize, fontcolor);

            // Flashes the chat window to draw attention to the new message.
            FormActivation.FlashWindow(form);//win2000以上版本使用:闪烁至前台
            #endregion
        }


        /// <summary>
        /// 将字符串值转为DataTable筛选表达式中的字符串字面量内容
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubles each single quote so a value can sit inside '...' in a DataTable.Select
            // filter; a'b becomes a''b, and null becomes an empty string.
            if (value == null) return string.Empty;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a tree item for company, group or user nodes; only users get real sex, state and
        /// contact fields.
        /// </summary>
        private TreeViewItem CreateFriendItem( FriendItemdType itemType, string id, string name, int sex,bool online,string phone,string mobile,string position,string department)
        {
            TreeViewItem child = new TreeViewItem();
            // Name is set to the ID because every node lookup in this form uses Nodes.ContainsKey
            // and the key indexer, which match on Name.
            child.Name = id;
            child.FriendID = id;
            child.FriendName = name;
            child.FriendSex = sex;
            child.Online = online;
            child.ItemType = itemType;
            child.UserPhone = phone;
            child.UserMobile = mobile;
            child.UserPosition = position;
            child.UserDepartment = department;
            return child;
        }
        #region 状态更新

        private void SomeBodyOnlineState(TreeView treeView, string CID, string groupId, string PID, bool online)
        {
            // The five arguments travel as the AsyncState array, and their order must match the
            // unpacking in the callback overload below. The callback runs on a thread-pool thread
            // and passes itself on to the UI thread.
            new System.Windows.Forms.MethodInvoker(this.MyEvents).BeginInvoke(new System.AsyncCallback(this.SomeBodyOnlineState), new object[] { treeView, CID, groupId, PID, online });
        }
        /// <summary>
        /// Runs first on a pool thread and posts itself to the UI thread with the same
        /// IAsyncResult, so the argument array is unpacked there.
        /// </summary>
        private void SomeBodyOnlineState(System.IAsyncResult ir)
        {
            //树节点和用户XML只在UI线程上改
            if (InvokeRequired)
            {
                BeginInvoke(new System.AsyncCallback(this.SomeBodyOnlineState), ir);
                return;
            }
            // Unpacks the tree, company, group, person and online flag in the order
            // SomeBodyOnlineState packed them.
            object[] inputs = ir.AsyncState as object[];
            TreeView tvw = inputs[0] as TreeView;
            string CID = inputs[1].ToString();
            string gcode = inputs[2].ToString();
            string pid = inputs[3].ToString();
            bool IsOnline = bool.Parse(inputs[4].ToString());

            //有人改变状态
            if (!tvw.Nodes.ContainsKey(CID)) return;
            // A notice for a user not in the tree is ignored at whichever level the path breaks.
            if (!tvw.Nodes[CID].Nodes.ContainsKey(gcode)) return;
            if (!tvw.Nodes[CID].Nodes[gcode].Nodes.ContainsKey(pid)) return;

            (tvw.Nodes[CID].Nodes[gcode].Nodes[pid] as TreeViewItem).Online = IsOnline;
            // After the flag changes, the node moves within its group and the cached user XML is
            // updated.
            if (IsOnline)
                SomeoneOnline(tvw.Nodes[CID].Nodes[gcode].Nodes[pid] as TreeViewItem);//在线，排到在线列表
            else
                SomeoneDownline(tvw.Nodes[CID].Nodes[gcode].Nodes[pid] as TreeViewItem);//下线
        }

        /// <summary>
        /// 插入一个节点到到列表，离线用户排在最底部
        /// </summary>
        /// <param name="node"></param>
        /// <param name="parent"></param>
        private void InsertSomeone(TreeViewItem node, TreeNode parent)
        {
            // Offline users, and any user in an empty group, are added at the end.
            if (!node.Online || parent.Nodes.Count == 0)
                parent.Nodes.Add(node);
            else
            {
                bool is_insert = false;
                for (int i = 0; i < parent.Nodes.Count; i++)
                {
                    if (!((parent.Nodes[i] as TreeViewItem).Online))
                    {
                        parent.Nodes.Insert(i, node);
                        is_insert = true;
                        break;
                    }
                }
                // An online user goes just above the first offline sibling; with [A on, B on, C
                // off] a new online D lands at index 2, and with no offline sibling it goes to the
                // top.
                if (!is_insert) parent.Nodes.Insert(0, node);
            }
        }

        /// <summary>
        /// 处理上线用户
        /// </summary>
        /// <param name="node"></param>
        private void SomeoneOnline(TreeViewItem node)
        {
            // A node already at index 0, or with index -1 when it has no parent, is left as it is.
            int node_index = node.Index;
            if (node_index <= 0) return;

            TreeNode node_parent = node.Parent;
            int dest_index = -1;
            // Looks upward for the nearest online sibling; [A on, B off, node] gives 0, and no
            // online sibling above gives -1.
            for (int i = node_index - 1; i >= 0; i--)
            {
                if ((node_parent.Nodes[i] as TreeViewItem).Online)
                {
                    dest_index = i;
                    break;
                }
            }

            // DisplayIndex is a TreeViewItem property; this method only supplies the target index
            // before the file update.
            node.DisplayIndex = dest_index;
            SetOnlineState(node.Name, true);
        }

        /// <summary>
        /// 处理下线用户
        /// </summary>
        /// <param name="node"></param>
        private void SomeoneDownline(TreeViewItem node)
        {
            // Mirrors SomeoneOnline, looking downward for the first offline sibling.
            int node_index = node.Index;

            TreeNode node_parent = node.Parent;
            int dest_index = node_index;
            // [node, B on, C off] gives 2; with no offline sibling below, the node's own index
            // stays the target.
            for (int i = node_index + 1; i < node_parent.Nodes.Count; i++)
            {
                if (!(node_parent.Nodes[i] as TreeViewItem).Online)
                {
                    dest_index = i;
                    break;
                }
            }

            node.DisplayIndex = dest_index;
            SetOnlineState(node.Name, false);
        }

        /// <summary>
        /// 更新xml文件的用户在线状态
        /// </summary>
        /// <param name="UserPid"></param>
        /// <param name="online"></param>
        private void SetOnlineState(string UserPid, bool online)
        {
            // Writes a user's online flag into the cached user XML so windows that read the file
            // see the current state.
            try
            {
                //修改XML:UserState
                XmlDocument xmlDoc = new XmlDocument();
                string filePath = LoginHelper.UserPath + USERXML;
                // rw is static and shared by every frmMain; a lock not granted within 100 ms
                // throws, and the catch shows the message without saving.
                rw.AcquireReaderLock(100);//获取读取锁
                xmlDoc.Load(filePath);
                rw.ReleaseReaderLock();
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("UserPID");
                XmlNode x;
                // Only the first UserPID element with matching text is changed.
                foreach (XmlNode n in nodeList)
                {
                    if (n.InnerText == UserPid)
                    {
                        // Goes eleven siblings past the matching UserPID element and writes True
                        // or False there, so the per-user element order in the file must keep that
                        // position.
                        x = n.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling;
                        x.InnerText = online.ToString();
                        break;
                    }
                }
                // The change is made in memory between the read and the write lock, then the whole
                // document is saved.
                rw.AcquireWriterLock(100);//请求写入锁
                xmlDoc.Save(filePath);
                rw.ReleaseWriterLock();
                xmlDoc = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 所有人一律下线
        /// </summary>
        private void LocalDownline()
        {
            // Walks company, group and user levels and only clears the flag; nodes are not
            // reordered and the file is not written.
            for (int c = 0; c < tvStruct.Nodes.Count; c++)
            {
                for (int g = 0; g < tvStruct.Nodes[c].Nodes.Count; g++)
                {
                    for (int p = 0; p < tvStruct.Nodes[c].Nodes[g].Nodes.Count; p++)
                    {
                        (tvStruct.Nodes[c].Nodes[g].Nodes[p] as TreeViewItem).Online = false;
                    }
                }
            }
        }

        #endregion

        #region MenuStripClick

        /// <summary>
        /// MenuStrip单击
        /// </summary>
        /// <param name="tsMenuName"></param>
        private void MenuStripClick(string tsMenuName)
        {
            // Gets the Name of a clicked top-level item; for mIExit it closes this form, then
            // builds and shows a new frmMain modally, whose constructor starts with the login
            // dialog.
            switch (tsMenuName)
            {
                case "mIExit":
                    this.Close();//close this form
                    frmMain frm = new frmMain();
                    frm.ShowDialog();
                    break;
                case "aaa": break;
                case "": break;
            }
        }

        /// <summary>
        /// Close raises FormClosing, which closes the online socket and ends the tray application.
        /// </summary>
        private void mIExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Personal and system settings open the same detail form for the logged-in user; only the
        /// caption differs.
        /// </summary>
        private void mIPersonalSettings_Click(object sender, EventArgs e)
        {
            frmPersonDetail frm = new frmPersonDetail();
            frm.Text = "个人设置";
            frm.UserPID = LoginHelper.UserPid;
            frm.ShowDialog();
        }

        private void mISysSettings_Click(object sender, EventArgs e)
        {
            frmPersonDetail frm = new frmPersonDetail();
            frm.Text = "系统设置";
            frm.UserPID = LoginHelper.UserPid;
            frm.ShowDialog();
        }

        /// <summary>
        /// A successful second login only shows a notice; the current session, sockets and tree
        /// stay as they are.
        /// </summary>
        private void mIChangeUser_Click(object sender, EventArgs e)
        {
            frmLogin login = new frmLogin();
            login.Text = "重新登录";
            login.ShowDialog();
            if (login.LoginAccess)
            {
                MessageBox.Show("暂时不可用");
            }
        }

        /// <summary>
        /// 查看联系人资料
        /// </summary>
        private void mIShowContactInfo_Click(object sender, EventArgs e)
        {
            // Shows details only for a user node; the context menu's mIUserInfo reaches here with
            // null arguments, which the method does not read.
            if (tvStruct.SelectedNode == null) return;
            frmPersonDetail frm = new frmPersonDetail();
            TreeViewItem item = tvStruct.SelectedNode as TreeViewItem;
            if (item.ItemType != FriendItemdType.User) return;
            frm.UserPID = item.FriendID;
            frm.ShowDialog();
        }

        private void mISearchContact_Click(object sender, EventArgs e)
        {
            frmFindPerson frm = new frmFindPerson();
            frm.ShowDialog();
        }

        private void mIAddOftenPerson_Click(object sender, EventArgs e)
        {
            // Needs a user node selected in tvStruct, because MoveToContact without an argument
            // takes tvStruct.SelectedNode.
            if (tvStruct.SelectedNode == null)
            {
                MessageBox.Show("你没有选择任何用户!\n你可以在用户结点上右击进行添加.", "提示");
                return;
            }
            TreeViewItem item = tvStruct.SelectedNode as TreeViewItem;
            if (item.ItemType != FriendItemdType.User)
                MessageBox.Show("你没有选择任何用户!\n你可以在用户结点上右击进行添加.", "提示");
            else
                MoveToContact();
        }

        private void mIDelOftenPerson_Click(object sender, EventArgs e)
        {
            // Only a direct child of the favourites root tnCYLXR may be deleted here.
            if (tvContact.SelectedNode == null || tvContact.SelectedNode.Parent == null
                || tvContact.SelectedNode.Parent.Name != "tnCYLXR")
            {
                MessageBox.Show("你没有选择要删除的常用联系人!\n你可以在常用联系人结点上右击进行删除.", "提示");
                return;
            }
            DeletetvContactData();
        }

        private void mIAddToOftenPerson_Click(object sender, EventArgs e)
        {
            // Each chosen friend is added separately, so a duplicate shows its own notice and the
            // others are still added.
            frmUserChoose frm = new frmUserChoose();
            frm.Text = "添加到常用联系人";
            if (frm.ShowDialog() == DialogResult.OK)
                foreach (IFriendItem friend in frm.SelectedList.Values) MoveToContact(friend);
        }

        private void mIManageSelfGroup_Click(object sender, EventArgs e)
        {
            // The string passed in is the prompt shown in the dialog.
            frmManageDfeGroup frm = new frmManageDfeGroup("填写你要添加的组名称");
            frm.Text = "添加自定义组";
            frm.ShowDialog();
        }

        private void mIAddOftenGroup_Click(object sender, EventArgs e)
        {
            // Needs a department node selected in tvStruct, because MoveToGroup reads
            // tvStruct.SelectedNode.
            if (tvStruct.SelectedNode == null)
            {
                MessageBox.Show("你没有选中任何部门!\n你可以在要添加到常用部门的结点上右击进行添加!", "提示");
                return;
            }
            TreeViewItem item = tvStruct.SelectedNode as TreeViewItem;
            if (item.ItemType != FriendItemdType.Group)
                MessageBox.Show("你没有选中任何部门!\n你可以在要添加到常用部门的结点上右击进行添加!", "提示");
            else
                MoveToGroup();
        }

        private void mIDelOftenGroup_Click(object sender, EventArgs e)
        {
            // Only a direct child of the favourite departments root tnCYBM may be deleted here.
            if (tvContact.SelectedNode == null || tvContact.SelectedNode.Parent == null
                || tvContact.SelectedNode.Parent.Name != "tnCYBM")
            {
                MessageBox.Show("你没有选择要删除的常用部门!\n你可以在常用部门结点上右击进行删除.", "提示");
                return;
            }
            DeletetvContactData();
        }
        #endregion

        #region TreeViewClick
        /// <summary>
        /// 双击Node打开聊天form
        /// </summary>
        private void NodeMouseDoubleClick(string viewName, TreeNodeMouseClickEventArgs e)
        {
            // No chat opens while the tray shows the user offline.
            if (!AppTray.Online) return;//用户自设为离线

            //只有双击用户时才启用
            TreeViewItem item = e.Node as TreeViewItem;
            if (item == null) return;
            // Only users and Converse nodes open chats; company and group nodes do nothing here.
            if (item.ItemType != FriendItemdType.User && item.ItemType != FriendItemdType.Converse) return;
            // Double-clicking yourself opens nothing.
            if (item.FriendID == LoginHelper.UserPid) return;

            if (item.ItemType == FriendItemdType.User)//个人
            {
                //双击客户,客户点击后freeform和chatform建立联系
                //创建用户
                SortedList<string, IFriendItem> list = new SortedList<string, IFriendItem>();
                list.Add(item.FriendID, item);
                // A single chat holds the clicked user and _own, which BindUser sets when the
                // logged-in user's row is bound.
                list.Add(_own.FriendID, _own);

                frmChatForm form = new frmChatForm(list);
                // The name is the time down to ten-thousandths of a second, making each new chat
                // window name distinct.
                form.Name = DateTime.Now.ToString("yyyyMMddHHmmssffff");//设置唯一form识别
                form.ShowPopup();
            }
            else if (item.ItemType == FriendItemdType.Converse)//群发
            {
                SortedList<string, IFriendItem> list = new SortedList<string, IFriendItem>();
                // A Converse node's children become the participants; a child ID that appears
                // twice throws on Add.
                foreach (TreeNode n in e.Node.Nodes)
                {
                    item = n as TreeViewItem;
                    list.Add(item.FriendID, item);
                }

                // A Converse node without children opens no window.
                if (list.Count > 0)
                {
                    frmChatForm form = new frmChatForm(list);
                    form.Name = DateTime.Now.ToString("yyyyMMddHHmmssffff");//设置唯一form识别
                    form.ShowPopup();
                }
            }
        }

        /// <summary>
        /// 悬停Node时出现简单用户信息
        /// </summary>
        private void NodeMouseHover(string viewName, TreeNodeMouseHoverEventArgs e)
        {
            // Builds a small info popup for user nodes only, next to tvStruct.
            MiniPerInfomation tooltip = new MiniPerInfomation();
            TreeViewItem item = e.Node as TreeViewItem;
            if (item == null) return;
            if (!(item.ItemType == FriendItemdType.User)) return;

            tooltip.UserPID = item.FriendID;
            tooltip.UserPhone = item.UserPhone;
            tooltip.UserMobile = item.UserMobile;
            tooltip.UserPosition = item.UserPosition;
            tooltip.UserDepartment = item.UserDepartment;
            tooltip.CurrentState = item.Online;
            //载入头像
            Image img = LoadImage(ImagePath + CustomerLogo);
            tooltip.Logo = img;


            // The popup is hosted in PopupControlHost with full opacity and ChangeRegion enabled.
            PopupControlHost.PopupControlHost pcw = new PopupControlHost.PopupControlHost(tooltip);
            pcw.Opacity = 1;
            pcw.ChangeRegion = true;

            //计算显示tip的位置
            int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
            // Places the popup left of tvStruct when there is room; with tvStruct at screen X 1600
            // and a popup 250 wide, X is 1350.
            int mLocationX = tvStruct.PointToScreen(new Point(0, 0)).X;
            // With too little room on the left, the popup starts at the tree's right edge.
            if (mLocationX <= tooltip.Width) mLocationX = tvStruct.PointToScreen(new Point(tvStruct.Width, 0)).X;
            else mLocationX -= tooltip.Width;

            int mLocationY = Cursor.Position.Y;
            // Keeps the popup's bottom inside the working area; height 1040, popup 200 and cursor
            // 950 give Y 840.
            if (mLocationY > screenHeight - tooltip.Height) mLocationY = screenHeight - tooltip.Height;

            pcw.Show(mLocationX, mLocationY);

            // The details link opens a non-modal detail window for the PID it reports.
            tooltip.DetailClick += (sender, me) =>
                { new frmPersonDetail() { UserPID = me.PID }.Show(); };
        }

        /// <summary>
        /// 单击树节点键
        /// </summary>
        /// <param name="viewName">treeview名字</param>
        private void NodeMouseClick(string viewName, TreeNodeMouseClickEventArgs e)
        {
            // Right clicks are handled in the MouseDown handlers; here a left click toggles nodes
            // that have children, as the designer hides the plus/minus glyphs.
            if (e.Button == MouseButtons.Right) { }
            else
            {
                if (e.Node.Nodes.Count != 0)
                {
                    if (e.Node.IsExpanded) { e.Node.Collapse(); } else { e.Node.Expand(); }
                }
            }
        }

        /// <summary>
        /// TreeView事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvStruct_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Before tvStruct's context menu opens, enables only the entries that make sense for
            // the node under the cursor.
            if (e.Button != MouseButtons.Right) return;
            Point p = new Point(e.X, e.Y);
            // GetNodeAt uses the click point in tree coordinates, as MouseEventArgs gives it.
            TreeViewItem item = tvStruct.GetNodeAt(p) as TreeViewItem;
            if (item != null)
            {
                // User node: user actions on, department action off, and the user's mobile and
                // name cached for SendSms.
                if (item.ItemType == FriendItemdType.User)//用户
                {
                    mISendMail.Enabled = true;
                    mISendSms.Enabled = true;
                    mIMoveToContact.Enabled = true;
                    mIShieldMsg.Enabled = true;
                    mIRecord.Enabled = true;
                    mIMoveToGroup.Enabled = false;
                    mIUserInfo.Enabled = true;

                    //查找用户
                    string filePath = LoginHelper.UserPath + USERXML;
                    // A missing user file returns before the node is selected, leaving the earlier
                    // selection in place.
                    if (!FileUtil.IsExistDirectory(filePath)) FileUtil.CreateDirectory(LoginHelper.UserPath);
                    if (!FileUtil.IsExistFile(filePath)) return;
                    DataSet ds = new DataSet();
                    ds.ReadXml(filePath);
                    if (ds.Tables.Count == 0) return;
                    // Finds the user's row by node Name, which CreateFriendItem set to the
                    // UserPID.
                    DataRow[] rows = ds.Tables[0].Select("UserPID='" + EscapeFilterValue(item.Name) + "'");
                    if (rows == null) return;
                    // Stored for SendSms, which reads these after the menu entry is clicked.
                    _mobileNumber = rows[0]["UserMobile"].ToString();
                    _receiverName = rows[0]["UserName"].ToString();
                }
                else if (item.ItemType == FriendItemdType.Group)//部门
                {
                    mISendMail.Enabled = false;
                    mISendSms.Enabled = false;
                    mIMoveToContact.Enabled = false;
                    mIShieldMsg.Enabled = false;
                    mIRecord.Enabled = false;
                    mIMoveToGroup.Enabled = true;
                    mIUserInfo.Enabled = false;
                }
                // Selecting on right-click makes the menu handlers act on the clicked node, as
                // they read SelectedNode.
                tvStruct.SelectedNode = item;
            }
            else
            {
                // Right-click on empty space disables every node action, leaving only refresh
                // available.
                mISendMail.Enabled = false;
                mISendSms.Enabled = false;
                mIMoveToContact.Enabled = false;
                mIShieldMsg.Enabled = false;
                mIRecord.Enabled = false;
                mIMoveToGroup.Enabled = false;
                mIUserInfo.Enabled = false;
            }
        }

        /// <summary>
        /// TreeView事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvContact_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Shows only the tvContact menu entries that fit the clicked node.
            if (e.Button != MouseButtons.Right) return;
            Point p = new Point(e.X, e.Y);
            // The four root nodes are plain TreeNodes from the designer, so the cast gives null
            // for them and both entries are hidden.
            TreeViewItem item = tvContact.GetNodeAt(p) as TreeViewItem;
            if (item != null)
            {
                // Selects before deciding, since DeletetvContactData and ManageDefineGroup read
                // SelectedNode.
                tvContact.SelectedNode = item;
                // Recent-chat entries offer neither delete nor group management.
                if (item.Parent.Name == "tnZJLXR")//聊天记录
                {
                    mIDelete.Visible = false;
                    mIMngDefGrp.Visible = false;
                }
                else if (item.ItemType == FriendItemdType.User)//用户
                {
                    if (item.Parent.Name == "tnCYLXR")//常用联系人
                    {
                        mIDelete.Visible = true;
                        mIMngDefGrp.Visible = false;
                    }
                    else//自定义组
                    {
                        // A user under a custom group gets group management instead of delete;
                        // users under other non-root parents get delete.
                        TreeViewItem parent = item.Parent as TreeViewItem;
                        if (parent.ItemType == FriendItemdType.DefineGroup)//可修改自定义组
                        {
                            mIDelete.Visible = false;
                            mIMngDefGrp.Visible = true;
                        }
                        else//部门常用联系人
                        {
                            mIDelete.Visible = true;
                            mIMngDefGrp.Visible = false;
                        }
                    }
                }
                else if (item.ItemType == FriendItemdType.Group)//部门
                {
                    // Favourite departments can only be deleted.
                    mIDelete.Visible = true;
                    mIMngDefGrp.Visible = false;
                }
                else if (item.ItemType == FriendItemdType.DefineGroup)//自定义组
                {
                    // Custom groups can be deleted or managed.
                    mIDelete.Visible = true;
                    mIMngDefGrp.Visible = true;
                }
            }
            else
            {
                // Empty space hides both entries.
                mIDelete.Visible = false;
                mIMngDefGrp.Visible = false;
            }
        }
        #endregion

        #region ContextMenuClick
        /// <summary>
        /// ContextMenuStrip单击
        /// </summary>
        /// <param name="MenuName"></param>
        private void ContextMenuClick(string MenuName)
        {
            #region switch
            // Dispatches tvStruct's context menu by item Name; names without a case here do
            // nothing.
            switch (MenuName)
            {
                case "mIRefreshStruct":
                    RefreshStruct();
                    break;
                case "mISendSms":
                    SendSms();
                    break;
                case "mIRecord":
                    ShowRecordManager();
                    break;
                case "mIMoveToContact":
                    MoveToContact();
                    break;
                case "mIMoveToGroup":
                    MoveToGroup();
                    break;
                case "mIUserInfo":
                    // Reuses the menu-bar handler, which reads only tvStruct.SelectedNode.
                    mIShowContactInfo_Click(null, null);
                    break;
            }
            #endregion
        }

        private void ContextMenu2_Click(string menuName)
        {
            #region switch
            // Dispatches tvContact's context menu by item Name.
            switch (menuName)
            {
                case "mIDelete":
                    DeletetvContactData();
                    break;
                case "mIMngDefGrp":
                    ManageDefineGroup();
                    break;
            }
            #endregion
        }

        /// <summary>
        /// 管理自定义组
        /// </summary>
        private void ManageDefineGroup()
        {
            // The group to manage is the selected custom group itself, or the parent when a member
            // user is selected.
            TreeViewItem parent;
            TreeViewItem child = tvContact.SelectedNode as TreeViewItem;
            // SelectedNode must be a TreeViewItem; tvContact_MouseDown only shows this entry for
            // such nodes.
            if (child.ItemType == FriendItemdType.User)
            {
                parent = child.Parent as TreeViewItem;
            }
            else
            {
                parent = child;
            }

            SortedList<string, IFriendItem> selectdFriendItem = new SortedList<string, IFriendItem>();
            TreeViewItem tchild;
            ListFriendItem lfchild;
            // Copies each member into a ListFriendItem keyed by FriendID as the dialog's
            // preselection.
            foreach (TreeNode n in parent.Nodes)
            {
                tchild = n as TreeViewItem;
                lfchild = new ListFriendItem();
                lfchild.Name = tchild.FriendID;
                lfchild.FriendID = tchild.FriendID;
                lfchild.FriendName = tchild.FriendName;
                lfchild.FriendSex = tchild.FriendSex;
                lfchild.Online = tchild.Online;
                selectdFriendItem.Add(tchild.FriendID, lfchild);
            }

            // The dialog receives the group's caption.
            frmManageDfeGroup frm = new frmManageDfeGroup(parent.Text);
            frm.Text = "管理自定义组";
            frm.SelectedList = selectdFriendItem;

            frm.ShowDialog();
        }

        private void DeletetvContactData()
        {
            // Removes the selected favourite or custom group from its XML file first, then from
            // the tree.
            TreeViewItem ti = tvContact.SelectedNode as TreeViewItem;
            XmlHelper xml;
            // User nodes map to OFTENCONTACT with user elements keyed by UserPID; departments to
            // OFTENGROUP and custom groups to DEFINEGROUP, both group elements keyed by id; other
            // node types change nothing.
            if (ti.ItemType == FriendItemdType.User)
            {
                xml = new XmlHelper(LoginHelper.UserPath + OFTENCONTACT, "OftenContactUsers");
                xml.RemoveElement("user", "UserPID", ti.Name);
                xml.Save();
                ti.Remove();
            }
            else if (ti.ItemType == FriendItemdType.Group)
            {
                xml = new XmlHelper(LoginHelper.UserPath + OFTENGROUP, "OftenContactGroups");
                xml.RemoveElement("group", "id", ti.Name);
                xml.Save();
                ti.Remove();
            }
            else if (ti.ItemType == FriendItemdType.DefineGroup)
            {
                xml = new XmlHelper(LoginHelper.UserPath + DEFINEGROUP, "DefineGroups");
                xml.RemoveElement("group", "id", ti.Name);
                xml.Save();
                ti.Remove();
            }
        }

        /// <summary>
        /// 添加常用部门
        /// </summary>
        private void MoveToGroup()
        {
            // Adds the selected tvStruct department to the favourite departments file unless its
            // id is already there.
            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + OFTENGROUP, "OftenContactGroups");

            TreeViewItem ti = tvStruct.SelectedNode as TreeViewItem;

            string[] tag = { "id", "GroupName", "Sex", "OnLine" };
            string[] value = { ti.FriendID, ti.FriendName, ti.FriendSex.ToString(), ti.Online.ToString() };

            // Duplicate check compares each id attribute with the node Name, which
            // CreateFriendItem made equal to FriendID.
            XmlNodeList list = xml.GetNodeList("group");
            foreach (XmlNode n in list)
            {
                if (n.Attributes["id"].Value == ti.Name)
                {
                    MessageBox.Show(ti.FriendName + "已在常用部门中,不能重复添加");
                    return;
                }
            }

            // Saved with attributes id, GroupName, Sex and OnLine, and the department name as the
            // last argument.
            xml.InsertElement("group", tag, value, ti.FriendName);
            xml.Save();
        }

        /// <summary>
        /// 添加常用联系人(未指定时为组织结构中选中的用户)
        /// </summary>
        private void MoveToContact(IFriendItem ti = null)
        {
            // Adds a user to the favourites file; the argument comes from the chooser dialog, or
            // is null to use the tvStruct selection.
            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + OFTENCONTACT, "OftenContactUsers");
            // With no argument and nothing selected in tvStruct, ti stays null.
            if (ti == null) ti = tvStruct.SelectedNode as TreeViewItem;
            string[] tag = { "UserPID", "UserName", "UserSex", "OnLine", "UserPhone", "UserMobile", "UserPostName", "UserGroupName" };
            string[] value = { ti.FriendID, ti.FriendName, ti.FriendSex.ToString(), ti.Online.ToString(), ti.UserPhone, ti.UserMobile, ti.UserPosition, ti.UserDepartment };

            // A UserPID already in the file stops the add with a notice, so each user appears
            // once.
            XmlNodeList list = xml.GetNodeList("user");
            foreach (XmlNode n in list)
            {
                if (n.Attributes["UserPID"].Value == ti.FriendID)
                {
                    MessageBox.Show(ti.FriendName + "已在常用联系人中,不能重复添加");
                    return;
                }
            }

            xml.InsertElement("user", tag, value, ti.FriendID);
            xml.Save();
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        private void SendSms()
        {
            // Opens a non-modal SMS window for the last right-clicked user, using the number and
            // name cached by tvStruct_MouseDown.
            try
            {
                frmSmsSendClient smsForm = new frmSmsSendClient(LoginHelper.UserPid, LoginHelper.UserName, LoginHelper.SmsServerIP, LoginHelper.SmsServerPort, _receiverName, _mobileNumber);
                smsForm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Cleared in every case, so a second send without a new right-click passes empty
                // strings.
                _receiverName = _mobileNumber = string.Empty;
            }
        }

        private void ShowRecordManager()
        {
            // The record window receives the selected node's Name, which for users is the UserPID.
            if (tvStruct.SelectedNode == null) return;

            new frmRecordManager(tvStruct.SelectedNode.Name).Show();
        }

        #endregion
        
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Passes every key straight to the base form; nothing is handled here.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
