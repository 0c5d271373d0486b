/*
 * Drives the IM client's chat window and its helpers (face picker, screen capture, record list,
 * user chooser) against a message server that belongs to this test and, for file and picture
 * transfers, a local file service. The constructor gives every test a random account and empty
 * single-chat and group-chat record files, and points LoginHelper's message server at _msgserver.
 * Private members are reached by name through Field and Call. Each message the window sends
 * reaches the server as its own connection, which Received accepts and splits into fields. The
 * "LoginHelper" collection matters because the tests write LoginHelper's static members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Calvitec.IM;
using Soldetia.Calvitec.IM.Emotion;
using Soldetia.Calvitec.IM.PopupControlHost;
using Soldetia.Calvitec.IM.RichTextBoxExt;
using Soldetia.Calvitec.IM.TreeViewExt;
using Soldetia.Common;
using Soldetia.NetMessage;
using Soldetia.Network;
using Soldetia.Server;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// Soldetia.Calvitec.IM 聊天：frmChatForm 收发文字、表情、图片、截图、文件、群聊，聊天记录和邀请
    /// </summary>
    [Collection("LoginHelper")]
    public class ChatTests : IDisposable
    {
        /// <summary>
        /// Public and non-public instance members, so Field and Call can reach private fields and
        /// methods, but not static ones such as frmMain.AppTray, which the tests set directly.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Fixed send time passed to every simulated incoming message, so assertions can match
        /// headers such as "u2(乙) " + TIME exactly.
        /// </summary>
        private const string TIME = "2026-01-01 10:00:00";

        private List<Form> _forms = new List<Form>();
        /// <summary>
        /// The field initializer runs before the constructor body, so the server already has its
        /// Host and Port when the constructor copies them into LoginHelper.
        /// </summary>
        private MsgServer _msgserver = NetworkTests.StartMsgServer();

        /// <summary>
        /// 每个测试用自己的帐号和空的记录文件，消息服务器为本测试的 MsgServer
        /// </summary>
        public ChatTests()
        {
            // A fresh account per test, "t6" plus the first 8 hex digits of a new Guid (10
            // characters), so one test never sees another's user folder or records.
            LoginHelper.UserPid = "t6" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LoginHelper.UserName = "甲";
            LoginHelper.UserSex = "1";
            // CreateDirectory also creates every missing parent, so this makes the user folder
            // itself, which holds the records and which Dispose deletes.
            Directory.CreateDirectory(LoginHelper.UserPath + frmMain.USERPHOTO);
            // Each record file is opened through XmlHelper with the root RecordList and disposed
            // straight away, before any test writes to it; Records later loads these files
            // directly.
            new XmlHelper(LoginHelper.UserPath + frmMain.SIMPLERECORD, "RecordList").Dispose();
            new XmlHelper(LoginHelper.UserPath + frmMain.MULTIRECORD, "RecordList").Dispose();
            // Every message the client sends in these tests goes to this test's own server.
            LoginHelper.MessageServer = _msgserver.Host;
            LoginHelper.MessagePort = _msgserver.Port;
        }

        public void Dispose()
        {
            // Forms are disposed first, then the server is closed, and only then is the whole user
            // folder deleted recursively, photos and records included.
            foreach (Form form in _forms)
                form.Dispose();
            _msgserver.Close();
            Directory.Delete(LoginHelper.UserPath, true);
        }

        #region 辅助
        /// <summary>
        /// 与 others 聊天的窗口(已显示)
        /// </summary>
        private frmChatForm Chat(params string[] others)
        {
            // The current user is added too, and every friend is marked online with the name "名" +
            // pid. SortedList.Add throws on a duplicate pid, so others must not repeat an id or
            // contain the user's own pid.
            SortedList<string, IFriendItem> list = new SortedList<string, IFriendItem>();
            list.Add(LoginHelper.UserPid, new ListFriendItem { FriendID = LoginHelper.UserPid, FriendName = LoginHelper.UserName, Online = true });
            foreach (string pid in others)
                list.Add(pid, new ListFriendItem { FriendID = pid, FriendName = "名" + pid, Online = true });
            frmChatForm form = new frmChatForm(list);
            // A unique Name per window, which the sent messages carry in field [10] and which
            // ShowNewChatMsgForm uses to find or create the window.
            form.Name = "chat" + Guid.NewGuid().ToString("N");
            form.Show();
            _forms.Add(form);
            return form;
        }

        private static T Field<T>(object target, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field ends in a
            // NullReferenceException rather than a clear message.
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        private static object Call(object target, string method, params object[] args)
        {
            // The overload is chosen from the arguments' runtime types, so no argument may be null
            // (GetType would throw), and a method that takes no arguments gets an empty type
            // array.
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            return target.GetType().GetMethod(method, Any, null, types, null).Invoke(target, args);
        }

        /// <summary>
        /// 收下已到达消息服务器的 count 条消息(各为一个连接)
        /// </summary>
        private List<string[]> Received(int count)
        {
            List<string[]> messages = new List<string[]>();
            for (int i = 0; i < count; i++)
            {
                // Accept blocks until the next connection arrives, so asking for more messages
                // than the window sent hangs the test.
                Socket accepted = _msgserver.ServerSocket.Accept();
                messages.Add(MsgMarkDefine.GetReceiveString(_msgserver.CommonReceiveString(accepted)));
                accepted.Close();
            }
            return messages;
        }

        /// <summary>
        /// 本机空闲端口上的替身文件服务
        /// </summary>
        private static ServerSettings StartFileServer()
        {
            // Ports are left at 0 and Host at its default, so the service binds free ports and
            // writes them back before LoginHelper reads them below. The upload folder is unique
            // per call under the temp folder.
            ServerSettings settings = new ServerSettings();
            settings.FileFolder = Path.Combine(Path.GetTempPath(), "SoldetiaChatTests" + Guid.NewGuid().ToString("N"));
            new FileService(settings).Start();
            LoginHelper.FileServer = settings.Host;
            LoginHelper.FileUploadPort = settings.FileUpLoadPort;
            LoginHelper.FileDownloadPort = settings.FileDownLoadPort;
            return settings;
        }

        private static XmlNodeList Records(string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(LoginHelper.UserPath + file);
            // Each saved message is a User element, in the order written, so [0] is the first
            // record.
            return document.GetElementsByTagName("User");
        }

        private static void ReceiveText(frmChatForm form, string pids, string sender, string context, string type)
        {
            // Simulates an incoming message from "乙" sent at TIME, with the font DejaVu Serif, the
            // style flags False, True, False, False, size 12 and colour 255; the first test
            // expects these to show as red, bold, 12 point.
            form.AppendMsgToList(pids, "", sender, "乙", context, type, TIME, "", "", "", "", "DejaVu Serif", "False", "True", "False", "False", "12", "255");
        }
        #endregion

        [Fact]
        public void ReceivedTextShowsInSendersFontAndColourAndIsSaved()
        {
            frmChatForm form = Chat("u2");
            // Two members, the user and u2, make this a one-to-one chat, so it is saved to the
            // single-chat record only.
            ReceiveText(form, LoginHelper.UserPid + ",u2", "u2", "你好", "0");

            RichTextBoxExt list = Field<RichTextBoxExt>(form, "txtMsgList");
            Assert.Contains("u2(乙) " + TIME, list.Text);
            list.Select(list.Text.IndexOf("你好"), 2);
            Assert.Equal(Color.Red.ToArgb(), list.SelectionColor.ToArgb());
            Assert.True(list.SelectionFont.Bold);
            Assert.Equal(12f, list.SelectionFont.Size);

            XmlNode record = Records(frmMain.SIMPLERECORD)[0];
            Assert.Equal("u2", record.Attributes["UserPID"].Value);
            Assert.Equal("乙", record.Attributes["UserName"].Value);
            // The received message is saved with Direction "1".
            Assert.Equal("1", record.Attributes["Direction"].Value);
            Assert.Equal("你好", record.InnerText);
            Assert.Empty(Records(frmMain.MULTIRECORD));
        }

        [Fact]
        public void ReceivedFaceTagShowsTheFaceFromTheFaceFolder()
        {
            frmChatForm form = Chat("u2");
            ReceiveText(form, LoginHelper.UserPid + ",u2", "u2", "好<face?1.gif>的", "0");

            RichTextBoxExt list = Field<RichTextBoxExt>(form, "txtMsgList");
            // The tag "<face?1.gif>" is replaced by one embedded object, a PictureBox holding the
            // 24×24 face image, and the tag text is removed from the visible text.
            Assert.Equal(1, list.GetRichEditOleInterface().GetObjectCount());
            Assert.Equal(new Size(24, 24), ((PictureBox)list.Controls[0]).Image.Size);
            Assert.DoesNotContain("<face?", list.Text);
        }

        [Fact]
        public void FaceChosenFromTheDropdownIsSentAsTag()
        {
            frmChatForm form = Chat("u2");
            // FaceSelect opens the face dropdown; clicking its first item is then simulated
            // through Control's protected OnMouseClick, called by reflection because the test
            // cannot call it directly.
            Call(form, "FaceSelect");
            EmotionDropdown dropdown = Field<EmotionDropdown>(form, "_emotion");
            EmotionItem item = (EmotionItem)dropdown.EmotionContainer.Controls[0];
            typeof(Control).GetMethod("OnMouseClick", Any).Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });

            RichTextBoxExt send = Field<RichTextBoxExt>(form, "txtMsgSend");
            Assert.Equal(1, send.GetRichEditOleInterface().GetObjectCount());
            // The chosen face sits at the end of the box, so GetSendString turns it back into a
            // tag after the plain text.
            Assert.Equal(send.Text + "<face?1.gif>", Call(form, "GetSendString"));
        }

        [Fact]
        public void GetSendStringInsertsTagsAndShiftsOnlyLaterFaces()
        {
            frmChatForm form = Chat("u2");
            Field<RichTextBoxExt>(form, "txtMsgSend").Text = "abcdef";
            FaceList faces = Field<FaceList>(form, "_sendfaces");
            // Each face keeps its index in the plain text, and the faces are added out of order on
            // purpose.
            faces.Add(new ChatFace("1.gif", true, null, 2));
            faces.Add(new ChatFace("2.gif", true, null, 4));
            faces.Add(new ChatFace("3.gif", true, null, 1));

            // Tags go in by position, not by order added: 3.gif at 1 after "a", 1.gif at 2 after
            // "ab", 2.gif at 4 after "abcd". Each inserted tag shifts only faces further on in the
            // text.
            Assert.Equal("a<face?3.gif>b<face?1.gif>cd<face?2.gif>ef", Call(form, "GetSendString"));
        }

        [Fact]
        public void LongTextIsSentIn200CharacterPartsWithoutSplittingAFaceTag()
        {
            frmChatForm form = Chat("u2");
            RichTextBoxExt send = Field<RichTextBoxExt>(form, "txtMsgSend");
            send.Font = new Font(send.Font, FontStyle.Bold);
            send.ForeColor = Color.Red;
            // 190 'a' plus 197 'b' is 387 characters, with the face at 190, so the send string is
            // 190 + 12 (tag) + 197 = 399 characters.
            send.Text = new string('a', 190) + new string('b', 197);
            Field<FaceList>(form, "_sendfaces").Add(new ChatFace("1.gif", true, null, 190));

            Call(form, "SendContext", LoginHelper.UserPid + ",u2", "甲,名u2");

            // The first part stops at 190, because taking the tag would reach 202 and a part holds
            // at most 200. The second part is the tag plus 188 'b' (12 + 188 = 200). The rest, 197
            // − 188 = 9 'b', is the third part.
            List<string[]> messages = Received(3);
            Assert.Equal(new string('a', 190), messages[0][5]);
            Assert.Equal("<face?1.gif>" + new string('b', 188), messages[1][5]);
            Assert.Equal(new string('b', 9), messages[2][5]);
            string[] m = messages[1];
            // Field [4] is the receiver, [5] the text and [7] the kind of message; the tests
            // expect 0 for text, 1 for a file offer and 2 for a picture.
            Assert.Equal(new[] { MsgMarkDefine.CHATMESSAGE, LoginHelper.UserPid, "甲", "u2", "0", "0" }, new[] { m[0], m[1], m[2], m[4], m[6], m[7] });
            // The sender's window name, font family, bold flag and colour travel in fields [10],
            // [14], [16] and [20]. Each of the three parts is also saved as its own record.
            Assert.Equal(new[] { form.Name, send.Font.FontFamily.Name, "True", "255" }, new[] { m[10], m[14], m[16], m[20] });
            Assert.Equal(3, Records(frmMain.SIMPLERECORD).Count);
        }

        [Fact]
        public void UnsentMessageStaysInTheInputBox()
        {
            frmChatForm form = Chat("u2");
            RichTextBoxExt send = Field<RichTextBoxExt>(form, "txtMsgSend");
            send.Text = "没发出去";
            ApplicationTrayContext tray = frmMain.AppTray;
            // frmMain.AppTray is static, so the original is kept and restored in finally, which
            // stops an offline tray leaking into later tests.
            frmMain.AppTray = new ApplicationTrayContext { Online = false };
            try
            {
                Call(form, "SendMsg");
                Assert.Equal("没发出去", send.Text);

                // 在线,但消息服务器连不上
                frmMain.AppTray.Online = true;
                // Starting and then stopping a listener on port 0 yields a free port with nothing
                // listening on it, so the send fails to connect. The changed MessagePort is reset
                // by the next test's constructor.
                TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                LoginHelper.MessagePort = ((IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                Call(form, "SendMsg");
                Assert.Equal("没发出去", send.Text);
                // A send that fails leaves no record as well as keeping the text in the input box.
                Assert.Empty(Records(frmMain.SIMPLERECORD));
            }
            finally
            {
                frmMain.AppTray = tray;
            }
        }

        [Fact]
        public void MessageFromSomeoneOutsideTheTreeOpensAChatWindow()
        {
            DataTable table = new DataTable("UserList");
            foreach (string column in new string[] { "UserCID", "UserGroupCode", "UserPID", "UserName", "UserSex", "UserTel", "UserMobile", "UserPostName", "UserGroupName", "OnLine" })
                table.Columns.Add(column);
            table.Rows.Add("C9", "D9", "u2", "乙", "0", "", "", "", "别处", "True");
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            File.WriteAllText(LoginHelper.UserPath + frmMain.USERXML, ds.GetXml());
            // 组织结构树里没有u2的公司和部门
            frmMain main = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
            GC.SuppressFinalize(main);
            // Only tvStruct is set, to an empty tree, so u2's company C9 and department D9 cannot
            // be found there; the window must still open from the details in USERXML.
            typeof(frmMain).GetField("tvStruct", Any).SetValue(main, new TreeView());
            string name = "chat" + Guid.NewGuid().ToString("N");

            Call(main, "ShowNewChatMsgForm", name, LoginHelper.UserPid + ",u2", "u2", "乙", "你好", "0", TIME, "", "", "", "", "宋体", "False", "False", "False", "False", "10", "0");

            // The new window is found by the name passed in and is added to _forms so that Dispose
            // closes it.
            frmChatForm form = (frmChatForm)Application.OpenForms[name];
            _forms.Add(form);
            Assert.Contains("你好", Field<RichTextBoxExt>(form, "txtMsgList").Text);
        }

        [Fact]
        public void GroupMessageGoesToEveryOtherMemberAndIntoTheGroupRecord()
        {
            frmChatForm form = Chat("u2", "u3");
            Field<RichTextBoxExt>(form, "txtMsgSend").Text = "大家好";
            string pids = LoginHelper.UserPid + ",u2,u3";

            Call(form, "SendContext", pids, "甲,名u2,名u3");

            // With three members the window sends one message to each other member, not one to the
            // group, so two connections arrive.
            List<string[]> messages = Received(2);
            Assert.Equal(new[] { "u2", "u3" }, new[] { messages[0][4], messages[1][4] });
            // Field [8] carries the full member list, the same in every copy.
            Assert.All(messages, m => Assert.Equal(pids, m[8]));
            // A chat with more than two members is saved once to the group record, with all member
            // pids and the sender, and not to the single-chat record.
            XmlNode record = Records(frmMain.MULTIRECORD)[0];
            Assert.Equal(pids, record.Attributes["UserPID"].Value);
            Assert.Equal(LoginHelper.UserPid, record.Attributes["Sender"].Value);
            Assert.Empty(Records(frmMain.SIMPLERECORD));
        }

        [Fact]
        public void OfferedFileIsUploadedAnnouncedAndOfferedToTheOther()
        {
            ServerSettings files = StartFileServer();
            string path = Path.Combine(LoginHelper.UserPath, "报告.txt");
            File.WriteAllText(path, "文件内容");
            frmChatForm form = Chat("u2");
            // SendFile only adds a TransferFileControl to pnlTransfer; the upload starts when its
            // private Transfer method runs.
            Call(form, "SendFile", path);
            Panel panel = Field<Panel>(form, "pnlTransfer");
            TransferFileControl control = (TransferFileControl)panel.Controls[0];

            Call(control, "Transfer");

            Assert.Empty(panel.Controls);
            Assert.Contains("你已成功发送文件 报告.txt 。", Field<RichTextBoxExt>(form, "txtMsgList").Text);
            // After the upload the other member gets an offer with [7] "1" and the file name in
            // [12]. [11] is the key the file service needs to download it, which the download
            // below proves.
            string[] offer = Received(1)[0];
            Assert.Equal("1", offer[7]);
            Assert.Equal("报告.txt", offer[12]);
            IFileClient download = new FileClient { Host = files.Host, Port = files.FileDownLoadPort };
            download.Connect();
            string saved = Path.Combine(LoginHelper.UserPath, "saved.txt");
            download.DownFile(download.ClientSocket, offer[11], saved);
            download.Close();
            Assert.Equal("文件内容", File.ReadAllText(saved));
        }

        [Fact]
        public void CancelledFileIsAnnounced()
        {
            string path = Path.Combine(LoginHelper.UserPath, "a.txt");
            File.WriteAllText(path, "x");
            frmChatForm form = Chat("u2");
            // No file service is started, since cancelling happens before any transfer.
            Call(form, "SendFile", path);
            Panel panel = Field<Panel>(form, "pnlTransfer");
            LinkLabel cancel = Field<LinkLabel>(panel.Controls[0], "lnkCancel");

            // LinkLabel's protected OnLinkClicked is called by reflection with the label's first
            // link, as a user click would do.
            typeof(LinkLabel).GetMethod("OnLinkClicked", Any).Invoke(cancel, new object[] { new LinkLabelLinkClickedEventArgs(cancel.Links[0]) });

            Assert.Empty(panel.Controls);
            Assert.Contains("你已取消发送文件 a.txt 。", Field<RichTextBoxExt>(form, "txtMsgList").Text);
        }

        [Fact]
        public void PictureSentFromOneChatIsDownloadedAndShownInTheOther()
        {
            StartFileServer();
            frmChatForm sender = Chat("u2");
            RichTextBoxExt send = Field<RichTextBoxExt>(sender, "txtMsgSend");
            send.Text = "看";
            // The picture's Name, a Guid in braces plus ".png", becomes the file name both on the
            // file service and in the receiver's photo folder.
            MyPictureBox picture = new MyPictureBox { Image = new Bitmap(10, 8), Name = "{" + Guid.NewGuid() + "}.png", SelectIndex = 1, Tag = 12345 };
            // The picture has to be both embedded in the input box and listed in _sendgifs for
            // SendImage to find it.
            send.InsertControl(picture, 1);
            Field<GifList>(sender, "_sendgifs").Add(picture);

            // SendImage uploads the picture and then sends one message carrying its name in [12].
            Call(sender, "SendImage", LoginHelper.UserPid + ",u2", "甲,名u2");

            string[] m = Received(1)[0];
            Assert.Equal("2", m[7]);
            Assert.Equal(picture.Name, m[12]);
            // 自己发出的消息头为 "编号(姓名)"，绿色
            RichTextBoxExt own = Field<RichTextBoxExt>(sender, "txtMsgList");
            own.Select(own.Text.IndexOf(LoginHelper.UserPid + "(甲) "), 1);
            Assert.Equal(Color.Green.ToArgb(), own.SelectionColor.ToArgb());
            frmChatForm receiver = Chat("u2");
            // The received fields are passed straight into a second window, which downloads the
            // picture into USERPHOTO under the same name and shows it as one embedded 10×8 image.
            receiver.AppendMsgToList(m[8], m[9], "u2", "乙", m[5], m[7], TIME, m[11], m[12], m[13], m[21], "宋体", "False", "False", "False", "False", "10", "0");
            Assert.True(File.Exists(LoginHelper.UserPath + frmMain.USERPHOTO + picture.Name));
            RichTextBoxExt list = Field<RichTextBoxExt>(receiver, "txtMsgList");
            Assert.Equal(1, list.GetRichEditOleInterface().GetObjectCount());
            Assert.Equal(new Size(10, 8), ((PictureBox)list.Controls[0]).Image.Size);
        }

        [Fact]
        public void ScreenCaptureReturnsTheDraggedRegion()
        {
            Soldetia.Calvitec.IM.CaptureImageTool.CaptureImageTool capture = new Soldetia.Calvitec.IM.CaptureImageTool.CaptureImageTool();
            _forms.Add(capture);
            capture.Show();
            MethodInfo down = typeof(Control).GetMethod("OnMouseDown", Any);
            // A drag from (30, 20) to (10, 60) gives the region |30 − 10| × |20 − 60| = 20 × 40,
            // even though it runs left and downward from the start point.
            down.Invoke(capture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 20, 0) });
            typeof(Control).GetMethod("OnMouseMove", Any).Invoke(capture, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 10, 60, 0) });
            typeof(Control).GetMethod("OnMouseUp", Any).Invoke(capture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 60, 0) });

            Assert.Equal(DialogResult.OK, capture.DialogResult);
            Assert.Equal(new Size(20, 40), capture.Image.Size);
        }

        [Fact]
        public void RecordListShowsOnlyTheHistoryWithThatUser()
        {
            MessageLocalOperation records = new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD);
            // A sent message to u2 containing a face tag, and a received message from u3, are
            // saved directly. Only records with u2 should be listed.
            records.SaveSendMessage("u2", "名u2", "0", TIME, "吃饭<face?2.gif>", "", false, "宋体", "False", "False", "False", "False", "10", "0");
            records.SaveReceivedMessage(LoginHelper.UserPid + ",u3", "", "u3", "名u3", "0", TIME, "别的", "", "宋体", "False", "False", "False", "False", "10", "0");
            // A third record, received from u2 through a chat window, so the list mixes directly
            // saved and window-saved records.
            ReceiveText(Chat("u2"), LoginHelper.UserPid + ",u2", "u2", "回来", "0");
            Form host = new Form();
            _forms.Add(host);
            RecordList list = new RecordList(LoginHelper.UserPath + frmMain.SIMPLERECORD, "u2");
            host.Controls.Add(list);

            host.Show();

            RichTextBoxExt text = Field<RichTextBoxExt>(list, "txtRecord");
            Assert.Contains(LoginHelper.UserPid + "(甲) " + TIME, text.Text);
            // Each record is a header line followed by its text on the next line, indented by two
            // spaces.
            Assert.Contains("u2(乙) " + TIME + "\n  回来", text.Text);
            Assert.Contains("吃饭", text.Text);
            Assert.DoesNotContain("别的", text.Text);
            // The face tag in the saved text is shown as one embedded image, not as tag text.
            Assert.Equal(1, text.GetRichEditOleInterface().GetObjectCount());
        }

        [Fact]
        public void UserChooseReturnsTheCheckedUsers()
        {
            DataTable table = new DataTable("UserList");
            foreach (string column in new string[] { "UserPID", "UserName", "UserSex", "UserTel", "UserMobile", "UserPostName", "UserGroupName", "OnLine" })
                table.Columns.Add(column);
            table.Rows.Add(LoginHelper.UserPid, "甲", "1", "", "", "", "研发部", "True");
            table.Rows.Add("u2", "乙", "0", "1", "2", "经理", "研发部", "True");
            table.Rows.Add("u3", "丙", "1", "3", "4", "专员", "市场部", "False");
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            File.WriteAllText(LoginHelper.UserPath + frmMain.USERXML, ds.GetXml());
            frmUserChoose choose = new frmUserChoose();
            _forms.Add(choose);
            SortedList<string, IFriendItem> selected = new SortedList<string, IFriendItem>();
            selected.Add("u2", new ListFriendItem { FriendID = "u2" });
            choose.SelectedList = selected;
            choose.Show();
            ListView users = Field<ListView>(choose, "lvUsers");
            // Three users in USERXML but two items, so the current user is left out of the choice
            // list.
            Assert.Equal(2, users.Items.Count);
            // Users already in SelectedList start checked, with ListView items keyed by pid.
            Assert.True(users.Items["u2"].Checked);

            users.Items["u3"].Checked = true;
            Field<Button>(choose, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, choose.DialogResult);
            // The result holds every checked user in key order. A newly checked user is built from
            // USERXML, so u3 gets the name 丙.
            Assert.Equal(new[] { "u2", "u3" }, choose.SelectedList.Keys);
            Assert.Equal("丙", choose.SelectedList["u3"].FriendName);
            Assert.IsType<ListFriendItem>(choose.SelectedList["u3"]);
        }
    }
}
