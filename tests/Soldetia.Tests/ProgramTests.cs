/*
 * Runs the IM client's login window and main window against a StandInServer started once on a free
 * local port, and checks the tree-ordering rules on a main window built without its constructor.
 * Private fields and methods are reached by reflection. The tests share static state: the server
 * settings, the test host's .config that Configure rewrites, LoginHelper's static fields and
 * frmMain.AppTray. For that reason the class sits in the LoginHelper collection, and xUnit runs it
 * one test at a time with the others in that collection. Login tests pump the message loop through
 * WaitFor while a Dialogs timer records message boxes or answers windows. Every test that opens a
 * full main window ends with Retire, so no closing handler or reconnect outlives it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Calvitec.IM;
using Soldetia.Calvitec.IM.TreeViewExt;
using Soldetia.Common;
using Soldetia.NetMessage;
using Soldetia.Server;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// Soldetia.Calvitec.IM 程序：登录(空字段、密码错误、已在线、保存密码自动登录、服务器设置)、组织结构树(在线优先、上下线、刷新)、
    /// 重新连接和顶部自动隐藏，以及树的排序规则
    /// </summary>
    [Collection("LoginHelper")]
    public class ProgramTests
    {
        /// <summary>
        /// Public and non-public instance members; every reflective field and method lookup in this
        /// class, including the message box text, goes through these flags.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Sent word for word as the first field of the handshake line in OtherClientOnline.
        /// </summary>
        private const string HANDSHAKE = "57e17422-0c74-4c1a-bc0c-a3e7885f9863";

        /// <summary>
        /// 本机空闲端口上运行的替身服务器(整个测试类共用，各测试用不同的用户)
        /// </summary>
        private static readonly ServerSettings Server = StartServer();

        /// <summary>
        /// Files go into a new temp folder with a GUID suffix so separate runs do not share uploads
        /// or the SMS log, and user and group data come from ServerData.xml next to the test
        /// assembly. Host, ConfigPort and OnLinePort are read from the returned settings once Start
        /// has run. The folder is not deleted afterwards.
        /// </summary>
        private static ServerSettings StartServer()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SoldetiaProgramTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ServerSettings settings = new ServerSettings();
            settings.DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml");
            settings.FileFolder = Path.Combine(dir, "Files");
            settings.SMSLog = Path.Combine(dir, "SmsLog.txt");
            new StandInServer(settings).Start();
            return settings;
        }

        #region 辅助
        /// <summary>
        /// 让程序的配置(本测试程序的.config)指向替身服务器，不自动登录
        /// </summary>
        private static void Configure()
        {
            // The settings are written into the configuration file of the test AppDomain. If that
            // file has no appSettings element, one is added and saved first, so the SetValue calls
            // below have an element to write into.
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            if (doc.SelectSingleNode("//appSettings") == null)
            {
                doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
                doc.Save(file);
            }
            // Points the login window at the server's config port and turns AutoLogin off, so a
            // password saved by an earlier test does not log in without a submit.
            AppSettings.SetValue("ConnectionType", "False");
            AppSettings.SetValue("ConnectionAddress", Server.Host);
            AppSettings.SetValue("ConnectionPort", Server.ConfigPort.ToString());
            AppSettings.SetValue("AutoLogin", "False");
        }

        /// <summary>
        /// With a wrong field name GetField returns null and this throws NullReferenceException;
        /// with a wrong T it throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Takes the first method with that name and that number of parameters, so overloads
            // with the same count are not told apart. If none matches, First throws
            // InvalidOperationException, and an exception inside the method comes back wrapped in
            // TargetInvocationException.
            MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        /// <summary>
        /// 处理本线程消息循环直到条件成立或超时
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            // Application.DoEvents runs this thread's pending messages. That lets the Dialogs
            // timer tick and lets Invoke and BeginInvoke calls from socket threads reach the forms
            // while the test waits. The 20 ms sleep keeps the loop from spinning.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            // One last check after the deadline, so a condition that became true during the final
            // sleep still counts.
            return condition();
        }

        /// <summary>
        /// 本线程弹出的窗口:消息框(mono的MessageBoxForm)记下文字后关闭,其余窗口交给Handle
        /// </summary>
        internal sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Text of each message box seen, in the order the boxes were closed.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Called once for each other visible form on this thread, from the timer tick; it may
            /// be replaced while the timer runs.
            /// </summary>
            public Action<Form> Handle;
            /// <summary>
            /// Forms already passed to Handle, so a window that stays open is not handled again on
            /// later ticks.
            /// </summary>
            private readonly HashSet<Form> _handled = new HashSet<Form>();
            /// <summary>
            /// A WinForms timer ticks only while this thread pumps messages: inside WaitFor,
            /// DoEvents, or the modal loop of a dialog that is open.
            /// </summary>
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

            public Dialogs()
            {
                _timer.Tick += (s, e) =>
                {
                    // ToList copies OpenForms because closing a form inside the loop changes the
                    // collection.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Forms owned by another thread, or not shown yet, are skipped and looked
                        // at again on a later tick; a hidden form is not yet in _handled.
                        if (f.InvokeRequired || !f.Visible) continue;
                        // Mono's message box form is matched by its type name, and its text is
                        // read from the private msgbox_text field before it is closed.
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                            f.Close();
                        }
                        else if (Handle != null && _handled.Add(f))
                        {
                            // Form is only added to _handled when Handle is set, so forms seen
                            // before Handle is assigned are still passed to it later.
                            Handle(f);
                        }
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                // After Dispose the timer stops ticking, so Handle is no longer called and no more
                // messages are recorded.
                _timer.Dispose();
            }
        }

        /// <summary>
        /// 关闭登录窗口(未通过认证的登录窗口关闭时会结束进程,所以先标为通过)
        /// </summary>
        private static void CloseLogin(frmLogin login)
        {
            // Closing the window after this does not end the process; if the window is already
            // disposed, nothing more is done, so a second call changes nothing.
            typeof(frmLogin).GetField("_isaccess", Any).SetValue(login, true);
            if (!login.IsDisposed) login.Close();
        }

        /// <summary>
        /// 在登录窗口填入帐号密码并提交
        /// </summary>
        private static void Submit(frmLogin login, string pid, string pwd)
        {
            // The submit handler is invoked directly with the filled-in boxes rather than through
            // btnSubmit, and it returns to the caller when the handler returns.
            Field<TextBox>(login, "txtUserName").Text = pid;
            Field<TextBox>(login, "txtUserPassword").Text = pwd;
            Call(login, "LoginSubmitClicked");
        }

        /// <summary>
        /// 以pid登录(主窗体构造时弹出的登录窗口),按Form_Load的顺序连上在线服务器,等到组织结构树里有自己且在线。
        /// Form_Load还在线程池里开始顶部自动隐藏的无尽轮询、5秒检查和消息服务器的前台接收线程,mono卸载测试的
        /// AppDomain时等不到这些线程结束,所以这里摘掉Load事件,照它的顺序调用其余各步(结束时Retire)
        /// </summary>
        private static frmMain LoggedInMain(Dialogs dialogs, string pid)
        {
            // Configure runs first so that the login window opened by frmMain's constructor reads
            // the server address and AutoLogin False.
            Configure();
            // Each test user here logs in with its pid as both user name and password.
            dialogs.Handle = f => { if (f is frmLogin) Submit((frmLogin)f, pid, pid); };
            frmMain main = new frmMain();
            // Load handlers are removed before Show, so Show does not run Form_Load; the calls
            // below take its place.
            RemoveHandlers(main, "LoadEvent");
            typeof(frmMain).GetField("isfirstConnectOnlineServer", Any).SetValue(main, false);
            main.Show();
            // AppTray is static and shared by every main window in the run, so it is created and
            // shown only for the first one.
            if (frmMain.AppTray == null)
            {
                frmMain.AppTray = new ApplicationTrayContext();
                frmMain.AppTray.Show(main);
            }
            Call(main, "InitUserInfo");
            Call(main, "ReadLocalStruct");
            Call(main, "ConnectOnlineServer");
            Call(main, "RefreshStruct");
            Call(main, "InitLocalRecordFile");
            // WaitFor's result is ignored here; each caller asserts Online itself afterwards.
            WaitFor(() => UserNode(main, pid) != null && UserNode(main, pid).Online);
            return main;
        }

        /// <summary>
        /// 摘掉窗体某个事件(Form的静态事件键)的全部处理程序
        /// </summary>
        private static void RemoveHandlers(Form form, string eventKey)
        {
            // Component.Events is protected, so it is read by reflection. The key is one of Form's
            // private static event keys, such as LoadEvent or FormClosingEvent. events[key] is the
            // combined delegate, so one RemoveHandler drops every handler for that event.
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", Any).GetValue(form, null);
            object key = typeof(Form).GetField(eventKey, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            events.RemoveHandler(key, events[key]);
        }

        /// <summary>
        /// 测试结束时让主窗体退场而不结束测试进程:关闭事件(会退出程序)和重连先摘掉
        /// </summary>
        private static void Retire(frmMain main)
        {
            // The FormClosing handlers are removed first because closing the main window exits the
            // program. The socket's OnClosed handler is removed next so that closing the link does
            // not start a reconnect.
            RemoveHandlers(main, "FormClosingEvent");
            AsySocket socket = Field<AsySocket>(main, "socket");
            // CreateDelegate builds a delegate with the same target and method as the one the form
            // subscribed, which is what -= needs in order to find and remove it.
            socket.OnClosed -= (AsySocketClosedEventHandler)Delegate.CreateDelegate(typeof(AsySocketClosedEventHandler), main, "socket_OnClosed");
            socket.LinkObject.Close();
            main.Dispose();
        }

        private static TreeViewItem UserNode(frmMain main, string pid)
        {
            // Find with searchAllChildren matches nodes whose Name is pid at any depth. The first
            // match is used, and a match that is not a TreeViewItem gives null.
            TreeNode[] found = Field<TreeView>(main, "tvStruct").Nodes.Find(pid, true);
            return found.Length == 0 ? null : found[0] as TreeViewItem;
        }

        /// <summary>
        /// 像另一个客户端那样以pid上线(登录后发送握手)
        /// </summary>
        private static AsySocket OtherClientOnline(string cid, string groupCode, string pid)
        {
            // The link is connected explicitly to the server's online port.
            AsySocket socket = new AsySocket(Server.Host, 0);
            socket.LinkObject.Connect(Server.Host, Server.OnLinePort);
            socket.BeginAcceptData();
            // A login line with pid as user name and password, then the handshake line with
            // company id, group code and pid; each message ends with AsySocket.EndChar. Main
            // windows see this pid come online, and closing the returned socket's link takes the
            // pid offline again.
            socket.ASend("001|" + pid + "|" + pid + "|" + AsySocket.EndChar);
            socket.ASend(HANDSHAKE + "|" + cid + "|" + groupCode + "|" + pid + "|" + AsySocket.EndChar);
            return socket;
        }

        /// <summary>
        /// 不经登录构造的主窗体,只带组织结构树(测试树的规则)
        /// </summary>
        private static frmMain MainWithTree(out TreeView tvStruct)
        {
            // GetUninitializedObject runs no constructor, so no login window, timer or socket is
            // created and every field starts null or zero. Callers set any other field the method
            // under test needs.
            frmMain main = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
            // Stops the finalizer from disposing a form whose base constructors never ran.
            GC.SuppressFinalize(main);
            tvStruct = new TreeView();
            typeof(frmMain).GetField("tvStruct", Any).SetValue(main, tvStruct);
            return main;
        }

        private static TreeViewItem User(string pid, bool online)
        {
            // Name and FriendID both hold pid, so Nodes.Find and Nodes[key] can locate the item.
            return new TreeViewItem { Name = pid, FriendID = pid, FriendName = pid, Online = online, ItemType = FriendItemdType.User };
        }

        private static string[] Names(TreeNode parent)
        {
            // Node names in their current tree order.
            return parent.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
        }
        #endregion

        #region 登录
        [Fact]
        public void LoginRefusesEmptyFieldsWrongPasswordAndUserAlreadyOnline()
        {
            Configure();
            // User 2003 is put online by another client first, so the later login as 2003 is
            // refused as already online.
            AsySocket other = OtherClientOnline("C02", "G0202", "2003");
            using (Dialogs dialogs = new Dialogs())
            {
                frmLogin login = new frmLogin();
                try
                {
                    login.Show();
                    // Three refusals in turn: empty user name, empty password, then wrong
                    // password; each one adds one message box to dialogs.Messages.
                    Submit(login, "", "");
                    Submit(login, "1001", "");
                    Submit(login, "1001", "wrong");
                    Assert.True(WaitFor(() => dialogs.Messages.Count == 3));
                    // The next submit waits until btnSubmit is enabled again after the
                    // wrong-password reply.
                    Assert.True(WaitFor(() => Field<Button>(login, "btnSubmit").Enabled));
                    Submit(login, "2003", "2003");
                    Assert.True(WaitFor(() => dialogs.Messages.Count == 4));

                    Assert.Equal(new[] { "用户名不能为空", "密码不能为空", "用户名或密码错误！" }, dialogs.Messages.Take(3));
                    Assert.StartsWith("该用户处于在线状态,登录IP:", dialogs.Messages[3]);
                    Assert.False(login.LoginAccess);
                }
                finally
                {
                    CloseLogin(login);
                }
            }
            // The other client is closed only after the login window, so 2003 stays online for the
            // whole check.
            other.LinkObject.Close();
        }

        [Fact]
        public void SavedPasswordLogsInByItselfOnTheNextStart()
        {
            Configure();
            using (Dialogs dialogs = new Dialogs())
            {
                frmLogin first = new frmLogin();
                frmLogin next = new frmLogin();
                try
                {
                    first.Show();
                    // Saving the password stores AutoLogin, UserPid and UserPwd; the second window
                    // reads them on Show and logs in without any submit.
                    Field<CheckBox>(first, "cbSavePassword").Checked = true;
                    Submit(first, "1002", "1002");
                    // After a successful login the window is hidden and LoginHelper holds the
                    // user's name, company id and group code.
                    Assert.True(WaitFor(() => first.LoginAccess && !first.Visible));
                    Assert.Equal("李四", LoginHelper.UserName);
                    Assert.Equal("C01", LoginHelper.UserCid);
                    Assert.Equal("G0101", LoginHelper.UserGroupCode);

                    next.Show();
                    Assert.True(WaitFor(() => next.LoginAccess));
                    Assert.Equal("1002", Field<TextBox>(next, "txtUserName").Text);
                    Assert.Contains("1002", Field<TextBox>(next, "txtUserName").AutoCompleteCustomSource.Cast<string>());
                    // No message box means neither login was refused.
                    Assert.Empty(dialogs.Messages);
                }
                finally
                {
                    CloseLogin(first);
                    CloseLogin(next);
                }
            }
            Assert.Equal("True", AppSettings.GetValue("AutoLogin"));
            Assert.Equal("1002", AppSettings.GetValue("UserPid"));
            Assert.Equal("1002", AppSettings.GetValue("UserPwd"));
            // AutoLogin is reset so later login windows wait for a submit again.
            AppSettings.SetValue("AutoLogin", "False");
        }

        [Fact]
        public void ServerSettingsAreSavedFromTheLoginLink()
        {
            Configure();
            // Port text the settings dialog showed when it opened, captured inside Handle.
            string shownPort = null;
            using (Dialogs dialogs = new Dialogs())
            {
                frmLogin login = new frmLogin();
                try
                {
                    login.Show();
                    // Only the window titled as the server-settings dialog is filled in. It gets a
                    // new address, port 17999 and the intranet option, and is confirmed with its
                    // OK button.
                    dialogs.Handle = f =>
                    {
                        if (f.Text != "服务器设置") return;
                        shownPort = Field<TextBox>(f, "txtServerPort").Text;
                        Field<TextBox>(f, "txtServerAddress").Text = "127.0.0.1";
                        Field<TextBox>(f, "txtServerPort").Text = "17999";
                        Field<RadioButton>(f, "rbtnIntranet").Checked = true;
                        Field<Button>(f, "btnServerSure").PerformClick();
                    };
                    // The link handler is invoked with the link's name; the dialog it opens is
                    // answered by Handle from the Dialogs timer.
                    Call(login, "LinkLabelClicked", "lkSetConfig");
                }
                finally
                {
                    CloseLogin(login);
                }
            }
            // The dialog first showed the port Configure wrote. After confirming, port 17999 and
            // ConnectionType True are stored.
            Assert.Equal(Server.ConfigPort.ToString(), shownPort);
            Assert.Equal("17999", AppSettings.GetValue("ConnectionPort"));
            Assert.Equal("True", AppSettings.GetValue("ConnectionType"));
            // Configure runs again so the following tests point at the server again.
            Configure();
        }

        [Fact]
        public void LoginLogoNotSmallerThanItsFrameShowsTheFrame()
        {
            Configure();
            // _theme is a static XmlDocument on BasicForm used by every form. A copy with the
            // login LogoName set to LogoFrame.png replaces it, and the finally block restores the
            // original for other tests.
            FieldInfo theme = typeof(BasicForm).GetField("_theme", BindingFlags.Static | BindingFlags.NonPublic);
            object saved = theme.GetValue(null);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Theme", "Theme.xml"));
            ((XmlElement)doc.DocumentElement.SelectSingleNode("login")).SetAttribute("LogoName", "LogoFrame.png");
            theme.SetValue(null, doc);
            try
            {
                // The image shown in picLogo must have the frame's size, 103 by 104.
                using (frmLogin login = new frmLogin())
                    Assert.Equal(new Size(103, 104), Field<PictureBox>(login, "picLogo").Image.Size);
            }
            finally
            {
                theme.SetValue(null, saved);
            }
        }
        #endregion

        #region 组织结构树
        [Fact]
        public void MainWindowShowsTheTreeOnlineFirstFollowsOnlineChangesAndRefreshes()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                // Logging in as 1003 puts that user's node online in group G0101 of company C01.
                frmMain main = LoggedInMain(dialogs, "1003");
                try
                {
                    TreeView tv = Field<TreeView>(main, "tvStruct");
                    Assert.True(UserNode(main, "1003").Online);

                    Assert.Equal("王五(1003)", Field<Label>(main, "lblUserName").Text);
                    Assert.Equal("星辰帐号：1003", frmMain.AppTray.TrayText);
                    Assert.Equal(new[] { "星辰科技", "星辰商贸" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "研发部", "市场部" }, tv.Nodes["C01"].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // The user's own node comes first in its group.
                    Assert.Equal("1003", Names(tv.Nodes["C01"].Nodes["G0101"])[0]);

                    // 1001 comes online through a second client. The group then lists its two
                    // online users ahead of the offline one.
                    AsySocket other = OtherClientOnline("C01", "G0101", "1001");
                    Assert.True(WaitFor(() => UserNode(main, "1001").Online));
                    TreeNode group = tv.Nodes["C01"].Nodes["G0101"];
                    Assert.Equal(new[] { true, true, false }, group.Nodes.Cast<TreeViewItem>().Select(n => n.Online));

                    other.LinkObject.Close();
                    // Closing the second client's link must turn 1001 offline in the tree.
                    Assert.True(WaitFor(() => !UserNode(main, "1001").Online));

                    // 上线通知在UI线程忙时到达:树等UI线程空下来才改
                    Call(main, "SomeBodyOnlineState", tv, "C01", "G0101", "1001", true);
                    // This sleep pumps no messages, so the queued update has not reached the tree;
                    // the node flips only once WaitFor runs the message loop.
                    Thread.Sleep(300);
                    Assert.False(UserNode(main, "1001").Online);
                    Assert.True(WaitFor(() => UserNode(main, "1001").Online));

                    // The C02 company node is removed by hand; the refresh menu command must
                    // rebuild it from the server.
                    tv.Nodes["C02"].Remove();
                    Call(main, "ContextMenuClick", "mIRefreshStruct");
                    Assert.True(WaitFor(() => tv.Nodes.ContainsKey("C02")));
                    Assert.Empty(dialogs.Messages);
                }
                finally
                {
                    Retire(main);
                }
            }
        }

        [Fact]
        public void MainWindowReconnectsAfterTheConnectionDropsAndHidesAtTheTopEdge()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                frmMain main = LoggedInMain(dialogs, "1004");
                try
                {
                    Assert.True(UserNode(main, "1004").Online);
                    AsySocket first = Field<AsySocket>(main, "socket");

                    // Closing the link fires OnClosed, which reconnects with a new AsySocket.
                    // After the new connection, connectTime is back to 0.
                    first.LinkObject.Close();
                    Assert.True(WaitFor(() => Field<AsySocket>(main, "socket") != first && UserNode(main, "1004").Online));
                    Assert.Equal(0, Field<int>(main, "connectTime"));

                    // Top 2 is near the top edge. frmHideCallback loops without end, so it runs on
                    // its own background thread and is aborted once the window has moved up to Top
                    // = 5 - Height. For example, a 500-pixel-high window ends at Top -495, leaving
                    // a 5-pixel strip visible.
                    main.Top = 2;
                    Thread hide = new Thread(() => Call(main, "frmHideCallback", (object)null)) { IsBackground = true };
                    hide.Start();
                    bool hidden = WaitFor(() => main.Top == 5 - main.Height, 3000);
                    hide.Abort();
                    Assert.True(hidden);
                    Assert.Empty(dialogs.Messages);

                    // 第5次重连时提示并关闭窗口,不再去连接
                    typeof(frmMain).GetField("connectTime", Any).SetValue(main, 4);
                    RemoveHandlers(main, "FormClosingEvent");
                    AsySocket last = Field<AsySocket>(main, "socket");
                    Call(main, "ReConnectOnlineServer");
                    // The same socket object proves no new connection was attempted.
                    Assert.Same(last, Field<AsySocket>(main, "socket"));
                    Assert.Equal(new[] { "服务器关闭或出现异常,连接次数超过5次未能正常登录，请退出重新登录！" }, dialogs.Messages);
                }
                finally
                {
                    Retire(main);
                }
            }
        }

        [Fact]
        public void OnlineConnectionWaitsForAConnectThatTakesLonger()
        {
            // 接受队列已满的服务器丢掉新的连接请求,约一秒后重发时才连上
            TcpListener slow = new TcpListener(IPAddress.Loopback, 0);
            // Backlog of 1. The loop keeps connecting until one attempt has not finished within
            // 200 ms, meaning the queue is full. Every socket is kept in waiting so it can be
            // closed at the end.
            slow.Start(1);
            List<Socket> waiting = new List<Socket>(), accepted = new List<Socket>();
            while (true)
            {
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                waiting.Add(s);
                if (!s.BeginConnect(slow.LocalEndpoint, null, null).AsyncWaitHandle.WaitOne(200)) break;
            }
            // After 300 ms a background thread accepts everything, so the dropped request is
            // answered on its retry. When Stop closes the listener, AcceptSocket throws and the
            // catch ends the loop.
            new Thread(() => { Thread.Sleep(300); try { while (true) accepted.Add(slow.AcceptSocket()); } catch { } }) { IsBackground = true }.Start();
            // ConnectOnlineServer reads its address and port from these static LoginHelper fields.
            LoginHelper.OnlineServer = "127.0.0.1";
            LoginHelper.OnlinePort = ((IPEndPoint)slow.LocalEndpoint).Port;
            TreeView tv;
            frmMain main = MainWithTree(out tv);
            try
            {
                Call(main, "ConnectOnlineServer");
                // Checked right after the call returns, so ConnectOnlineServer must have waited
                // for the delayed connect.
                Assert.True(Field<AsySocket>(main, "socket").LinkObject.Connected);
            }
            finally
            {
                // The socket may be null if the call failed before assigning it. OnClosed is
                // removed before the link is closed so no reconnect starts.
                AsySocket socket = Field<AsySocket>(main, "socket");
                if (socket != null)
                {
                    socket.OnClosed -= (AsySocketClosedEventHandler)Delegate.CreateDelegate(typeof(AsySocketClosedEventHandler), main, "socket_OnClosed");
                    socket.LinkObject.Close();
                }
                slow.Stop();
                // accepted is copied with ToArray because the accept thread may still be adding to
                // it.
                foreach (Socket s in waiting.Concat(accepted.ToArray())) s.Close();
            }
        }

        [Fact]
        public void MessageConnectionRetriesAfterACheckIntervalAndKeepsTheNewestConnection()
        {
            TreeView tv;
            frmMain main = MainWithTree(out tv);
            // Replaces timer with one whose interval is 300 ms; the message connection's retry
            // waits that interval here.
            typeof(frmMain).GetField("timer", Any).SetValue(main, new System.Windows.Forms.Timer { Interval = 300 });
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            LoginHelper.MessageServer = "127.0.0.1";
            LoginHelper.MessagePort = ((IPEndPoint)server.LocalEndpoint).Port;
            // Thread pool limits are saved so the finally block can put back any change made while
            // connecting.
            int workers, ports, minWorkers, minPorts;
            ThreadPool.GetMaxThreads(out workers, out ports);
            ThreadPool.GetMinThreads(out minWorkers, out minPorts);
            Socket newest = null;
            try
            {
                // 服务器断开:过一个检查间隔才重连
                new Thread(() => Call(main, "ConnectMessageServer")).Start();
                server.AcceptSocket().Close();
                // 150 ms is half the 300 ms interval, so no retry may have arrived yet;
                // AcceptSocket then blocks until the retry does.
                Thread.Sleep(150);
                Assert.False(server.Pending());
                Socket second = server.AcceptSocket();

                // 在线检查同时另开了连接:旧线程不再重连,也不关掉新连接
                new Thread(() => Call(main, "ConnectMessageServer")).Start();
                newest = server.AcceptSocket();
                // Waits for the first data the client sends on the newest connection.
                newest.Receive(new byte[1024]);
                // One second is more than three intervals. No extra connection may be pending, and
                // Poll stays false, which means newest was neither closed nor sent more data.
                Thread.Sleep(1000);
                Assert.False(server.Pending());
                Assert.False(newest.Poll(0, SelectMode.SelectRead));
                second.Close();
            }
            finally
            {
                // 换掉msgClient,重连线程就此停下
                typeof(frmMain).GetField("msgClient", Any).SetValue(main, new MsgClient());
                if (newest != null) newest.Close();
                server.Stop();
                ThreadPool.SetMaxThreads(workers, ports);
                ThreadPool.SetMinThreads(minWorkers, minPorts);
            }
        }
        #endregion

        #region 树的规则
        [Fact]
        public void BindGroupAndBindUserPutOnlineUsersFirst()
        {
            // UserPid u3 makes u3 the logged-in user, whose node becomes Own and whose sex is
            // copied into LoginHelper.
            LoginHelper.UserPid = "u3";
            TreeView tv;
            frmMain main = MainWithTree(out tv);
            DataTable groups = new DataTable();
            foreach (string column in new[] { "CID", "GroupCode", "CompanyNameSI", "GroupName" })
                groups.Columns.Add(column);
            // Two group rows for C1 carry different company names; the company node ends up
            // showing the later one.
            groups.Rows.Add("C1", "D1", "公司", "研发部");
            groups.Rows.Add("C1", "D2", "公司新名", "市场部");
            DataTable users = new DataTable();
            foreach (string column in new[] { "UserCID", "UserGroupCode", "UserPID", "UserName", "UserSex", "UserTel", "UserMobile", "UserPostName", "UserGroupName", "OnLine" })
                users.Columns.Add(column);
            users.Rows.Add("C1", "D1", "u1", "张三", "1", "", "", "", "研发部", "False");
            users.Rows.Add("C1", "D1", "u2", "李四", "0", "", "", "", "研发部", "True");
            users.Rows.Add("C1", "D1", "u3", "王五", "1", "", "", "", "研发部", "False");
            users.Rows.Add("C1", "D1", "u4", "赵六", "0", "", "", "", "研发部", "True");
            // u5 belongs to C9/D9, which has no group row, so no node is made for u5.
            users.Rows.Add("C9", "D9", "u5", "孙七", "1", "", "", "", "别处", "True");

            Call(main, "BindGroup", groups);
            Call(main, "BindUser", users);

            Assert.Equal("公司新名", tv.Nodes["C1"].Text);
            Assert.Equal(new[] { "D1", "D2" }, Names(tv.Nodes["C1"]));
            TreeNode group = tv.Nodes["C1"].Nodes["D1"];
            // The online users u2 and u4 come before the offline ones; the order among users of
            // the same state is not checked.
            Assert.Equal(new[] { true, true, false, false }, group.Nodes.Cast<TreeViewItem>().Select(n => n.Online));
            Assert.Equal(new[] { "u1", "u2", "u3", "u4" }, Names(group).OrderBy(n => n));
            Assert.Empty(tv.Nodes.Find("u5", true));
            Assert.Same(group.Nodes["u3"], main.Own);
            Assert.Equal("1", LoginHelper.UserSex);
        }

        [Fact]
        public void SetOnlineStateWritesTheOnLineOfThatUserOnly()
        {
            // A unique pid gives a fresh UserPath folder; it is deleted at the end only when the
            // asserts pass.
            LoginHelper.UserPid = "t5" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(LoginHelper.UserPath);
            DataTable table = new DataTable("UserList");
            foreach (string column in new[] { "UserCID", "UserGroupCode", "UserPID", "UserName", "UserSex", "UserTel", "UserMobile", "UserEmail",
                "UserPostName", "UserGroupName", "UserCompanyName", "UserIP", "UserLoginTime", "OnLine" })
                table.Columns.Add(column);
            table.Rows.Add("C1", "D1", "u1", "张三", "1", "", "", "", "", "研发部", "公司", "", "", "False");
            table.Rows.Add("C1", "D1", "u2", "李四", "0", "", "", "", "", "研发部", "公司", "", "", "False");
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            // Writes the user list XML where SetOnlineState reads it, with both users offline.
            File.WriteAllText(LoginHelper.UserPath + frmMain.USERXML, ds.GetXml());
            TreeView tv;
            frmMain main = MainWithTree(out tv);

            Call(main, "SetOnlineState", "u2", true);

            DataSet read = new DataSet();
            read.ReadXml(LoginHelper.UserPath + frmMain.USERXML);
            // Only u2's OnLine value changes to True; u1's stays False.
            Assert.Equal(new[] { "False", "True" }, read.Tables[0].Rows.Cast<DataRow>().Select(r => r["OnLine"].ToString()));
            Directory.Delete(LoginHelper.UserPath, true);
        }

        [Fact]
        public void InsertSomeoneKeepsOnlineUsersAboveOfflineOnes()
        {
            TreeView tv;
            frmMain main = MainWithTree(out tv);
            // Bare TreeNodes stand for groups; InsertSomeone only needs the tree field set on
            // main.
            TreeNode mixed = new TreeNode();
            TreeNode allOnline = new TreeNode();

            foreach (TreeViewItem item in new[] { User("A", true), User("B", true), User("C", false), User("D", true), User("E", false) })
                Call(main, "InsertSomeone", item, mixed);
            foreach (TreeViewItem item in new[] { User("A", true), User("B", true), User("D", true) })
                Call(main, "InsertSomeone", item, allOnline);

            // Trace for mixed: A gives [A]. B is online with no offline user present, so it goes
            // to the top: [B,A]. C is offline and goes to the end: [B,A,C]. D is online with an
            // offline user present, so it goes just above the first offline user: [B,A,D,C]. E is
            // offline and goes to the end. With all users online, each new one goes to the top:
            // [D,B,A].
            Assert.Equal(new[] { "B", "A", "D", "C", "E" }, Names(mixed));
            Assert.Equal(new[] { "D", "B", "A" }, Names(allOnline));
        }
        #endregion
    }
}
