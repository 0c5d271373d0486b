/*
 * Exercises the IM client's contact, profile and record features against files in a throwaway user
 * folder. Each test gets a fresh random user id and a three-user XML written in the server's
 * layout, and Dispose deletes the folder afterwards. Forms are driven through reflection: Call
 * invokes private handlers by name and argument count, Field reads private controls, and
 * MainWithTrees builds a main window without running its constructor, so only its two trees are
 * live. CloseMessageBoxes captures and closes the message boxes raised during an action. The
 * Collection attribute keeps these tests out of parallel runs with other tests in that collection,
 * since LoginHelper's user id, name and server settings are static and each test sets them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Calvitec.IM;
using Soldetia.Calvitec.IM.TreeViewExt;
using Soldetia.Common;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// Soldetia.Calvitec.IM：联系人(最近/常用联系人/常用部门/自定义组)、查找、名片、个人资料和设置、记录管理器
    /// </summary>
    [Collection("LoginHelper")]
    public class ContactsTests : IDisposable
    {
        /// <summary>
        /// Reflection flags covering public and private instance members, so Call, Field and
        /// MainWithTrees can reach the forms' private handlers and controls.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// 每个测试用自己的帐号,即自己的用户文件夹
        /// </summary>
        public ContactsTests()
        {
            // The prefix plus the first 8 hex digits of a new GUID gives each test its own user
            // id, and therefore its own folder under LoginHelper.UserPath, where the user XML is
            // written next.
            LoginHelper.UserPid = "t7" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LoginHelper.UserName = "测试员";
            Directory.CreateDirectory(LoginHelper.UserPath);
            WriteUserXml();
        }

        public void Dispose()
        {
            // The recursive delete removes the user XML and every record, contact and group file
            // the test created, so no state carries over to the next test.
            Directory.Delete(LoginHelper.UserPath, true);
        }

        #region 辅助
        /// <summary>
        /// 按服务器的格式写用户XML:u1(离线,研发部D1),u2(在线,研发部D1),u3(在线,市场部D2)
        /// </summary>
        private static void WriteUserXml()
        {
            // Naming the table UserList inside a DataSet named NewDataSet makes GetXml emit one
            // UserList element per row under a NewDataSet root, with each column as a child
            // element; every value is a string, including OnLine as True or False.
            DataTable table = new DataTable("UserList");
            foreach (string column in new string[] { "UserCID", "UserGroupCode", "UserPID", "UserName", "UserSex", "UserTel", "UserMobile",
                "UserEmail", "UserPostName", "UserGroupName", "UserCompanyName", "UserIP", "UserLoginTime", "OnLine" })
                table.Columns.Add(column);
            // These rows set up the cases the tests rely on: u1 offline and u2 online in D1, u3
            // online in D2; a pid missing from here, such as u9, checks how unknown users are
            // handled.
            table.Rows.Add("C1", "D1", "u1", "张三", "1", "0755-1", "13800000001", "u1@x", "工程师", "研发部", "公司", "", "", "False");
            table.Rows.Add("C1", "D1", "u2", "李四", "0", "0755-2", "13800000002", "u2@x", "经理", "研发部", "公司", "", "", "True");
            table.Rows.Add("C1", "D2", "u3", "王五", "1", "0755-3", "13800000003", "u3@x", "专员", "市场部", "公司", "", "", "True");
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            File.WriteAllText(LoginHelper.UserPath + frmMain.USERXML, ds.GetXml());
        }

        /// <summary>
        /// 不经登录构造的主窗口,只带两棵树(测试它的联系人操作)
        /// </summary>
        private static frmMain MainWithTrees(out TreeView tvStruct, out TreeView tvContact)
        {
            // GetUninitializedObject allocates the form without running any constructor, so no
            // login, designer setup or child controls happen; SuppressFinalize keeps the finalizer
            // from later disposing a form whose fields were never initialised.
            frmMain main = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
            GC.SuppressFinalize(main);
            tvStruct = new TreeView();
            tvContact = new TreeView();
            // Each root's key equals its text, so the tests can find it with Nodes[key].
            foreach (string name in new string[] { "tnCYLXR", "tnZDYZ", "tnCYBM", "tnZJLXR" })
                tvContact.Nodes.Add(name, name);
            // Only these two fields are set; any handler that touches another field of this form
            // finds it null.
            typeof(frmMain).GetField("tvStruct", Any).SetValue(main, tvStruct);
            typeof(frmMain).GetField("tvContact", Any).SetValue(main, tvContact);
            return main;
        }

        private static object Call(object target, string method, params object[] args)
        {
            // The first method with the given name and the same parameter count wins, so overloads
            // are told apart only by count; exceptions thrown by the target come back wrapped in
            // TargetInvocationException.
            MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            // GetField returns null for an unknown name, which surfaces here as a
            // NullReferenceException; a wrong T fails the cast.
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>
        /// 运行action,记下其间弹出的消息框文字并关闭它们
        /// </summary>
        private static List<string> CloseMessageBoxes(Action action)
        {
            // Messages is read inside the using block, before Dialogs is disposed, so the returned
            // list holds every text shown while action ran.
            using (ProgramTests.Dialogs dialogs = new ProgramTests.Dialogs())
            {
                action();
                return dialogs.Messages;
            }
        }

        private static TreeViewItem Item(FriendItemdType type, string id, string name, bool online)
        {
            // The fixed placeholder contact values mark data that came from the tree item rather
            // than from the user XML; the often-contact test finds mobile m from here but takes
            // the online state from the XML.
            return new TreeViewItem { Name = id, FriendID = id, FriendName = name, Online = online, ItemType = type, UserPhone = "p", UserMobile = "m", UserPosition = "pos", UserDepartment = "dep" };
        }

        private static MessageLocalOperation Operation()
        {
            // A record store over the single-chat and multi-chat record files in the current
            // user's folder.
            return new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD);
        }

        private static void CreateRecordFiles()
        {
            // An XmlHelper is opened on each record path with root element RecordList and disposed
            // at once; every record test calls this before saving a message.
            new XmlHelper(LoginHelper.UserPath + frmMain.SIMPLERECORD, "RecordList").Dispose();
            new XmlHelper(LoginHelper.UserPath + frmMain.MULTIRECORD, "RecordList").Dispose();
        }
        #endregion

        #region 联系人树
        [Fact]
        public void RecentContactsKeepOneNodePerConversationGroupsFirst()
        {
            CreateRecordFiles();
            MessageLocalOperation op = Operation();
            // A message received from u2 (the receiver list is this user plus u2) and one sent to
            // u2 belong to the same conversation.
            op.SaveReceivedMessage(LoginHelper.UserPid + ",u2", "", "u2", "李四", "1", "2026-01-01 10:00:00", "a", "", "宋体", "False", "False", "False", "False", "10", "0");
            op.SaveSendMessage("u2", "李四", "1", "2026-01-01 10:01:00", "b", "", false, "宋体", "False", "False", "False", "False", "10", "0");
            // A send to three pids, one of which (u9) is not in the user XML, passed with true
            // like the other group sends in this file.
            op.SaveSendMessage("u1,u2,u9", "张三,李四,游客", "1", "2026-01-01 10:02:00", "c", "", true, "宋体", "False", "False", "False", "False", "10", "0");

            TreeNode root = new TreeNode();
            op.GetRecordList(root, LoginHelper.UserPath + frmMain.USERXML);

            // Two nodes result: the group conversation first, then a single u2 node, even though
            // u2 has both a received and a sent message.
            Assert.Equal(new[] { "u1,u2,u9", "u2" }, root.Nodes.Cast<TreeNode>().Select(n => n.Name));
            TreeViewItem group = (TreeViewItem)root.Nodes[0];
            Assert.Equal(FriendItemdType.Converse, group.ItemType);
            // The group's children are only the members found in the user XML, so u9 is dropped.
            Assert.Equal(new[] { "u1", "u2" }, group.Nodes.Cast<TreeNode>().Select(n => n.Name));
            // The u2 node's online state comes from the OnLine column of the user XML.
            Assert.True(((TreeViewItem)root.Nodes[1]).Online);
        }

        [Fact]
        public void MoveToContactIsReadBackWithOnlineStateFromUserXml()
        {
            TreeView tvStruct, tvContact;
            frmMain main = MainWithTrees(out tvStruct, out tvContact);
            tvStruct.Nodes.Add(Item(FriendItemdType.User, "u2", "李四", false));
            tvStruct.SelectedNode = tvStruct.Nodes[0];
            // Casting null to object passes an args array that holds one null; a bare null would
            // make args itself null and fail inside Call.
            Call(main, "MoveToContact", (object)null);

            // The tree item said offline, yet u2 reads back online, so that state comes from the
            // user XML, while mobile m is the value stored from the item.
            Operation().GetOftenConatactPerson(tvContact.Nodes["tnCYLXR"], LoginHelper.UserPath, frmMain.OFTENCONTACT);

            TreeViewItem contact = (TreeViewItem)tvContact.Nodes["tnCYLXR"].Nodes[0];
            Assert.Equal("李四", contact.FriendName);
            Assert.Equal("m", contact.UserMobile);
            Assert.True(contact.Online);
        }

        [Fact]
        public void MoveToContactRefusesSecondAdd()
        {
            TreeView tvStruct, tvContact;
            frmMain main = MainWithTrees(out tvStruct, out tvContact);
            tvStruct.Nodes.Add(Item(FriendItemdType.User, "u2", "李四", true));
            tvStruct.SelectedNode = tvStruct.Nodes[0];

            // Both adds run inside one capture, so the single expected message box comes from the
            // second add.
            List<string> shown = CloseMessageBoxes(() => { Call(main, "MoveToContact", (object)null); Call(main, "MoveToContact", (object)null); });

            Assert.Equal(new[] { "李四已在常用联系人中,不能重复添加" }, shown);
            Assert.Equal(1, new XmlHelper(LoginHelper.UserPath + frmMain.OFTENCONTACT, "OftenContactUsers").GetNodeList("user").Count);
        }

        [Fact]
        public void AddToOftenPersonSavesTheUsersChosenInUserChoose()
        {
            TreeView tvStruct, tvContact;
            frmMain main = MainWithTrees(out tvStruct, out tvContact);
            // The test relies on the click handler pumping messages until the chooser closes,
            // since otherwise the timer would be disposed before it ticks. Each tick looks for a
            // visible chooser, and the first tick that finds one stops the timer, checks u2 and u3
            // and presses OK.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                frmUserChoose choose = Application.OpenForms.OfType<frmUserChoose>().FirstOrDefault();
                if (choose == null || !choose.Visible) return;
                timer.Stop();
                Field<ListView>(choose, "lvUsers").Items["u2"].Checked = true;
                Field<ListView>(choose, "lvUsers").Items["u3"].Checked = true;
                Field<Button>(choose, "btnOK").PerformClick();
            };
            timer.Start();
            Call(main, "mIAddToOftenPerson_Click", null, EventArgs.Empty);
            timer.Dispose();

            Operation().GetOftenConatactPerson(tvContact.Nodes["tnCYLXR"], LoginHelper.UserPath, frmMain.OFTENCONTACT);
            // Both chosen users are saved in list order, and u3's department is taken from its D2
            // row in the user XML.
            Assert.Equal(new[] { "u2", "u3" }, tvContact.Nodes["tnCYLXR"].Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal("市场部", ((TreeViewItem)tvContact.Nodes["tnCYLXR"].Nodes[1]).UserDepartment);
        }

        [Fact]
        public void MoveToGroupIsReadBackWithItsDepartmentMembersOnlineFirst()
        {
            TreeView tvStruct, tvContact;
            frmMain main = MainWithTrees(out tvStruct, out tvContact);
            tvStruct.Nodes.Add(Item(FriendItemdType.Group, "D1", "研发部", false));
            tvStruct.SelectedNode = tvStruct.Nodes[0];
            // No extra argument is given, so Call matches the parameterless MoveToGroup.
            Call(main, "MoveToGroup");

            // Reading the often-group file back lists D1's members from the user XML, with online
            // u2 ahead of offline u1.
            Call(Operation(), "GetOftenGroupPerson", tvContact.Nodes["tnCYBM"], LoginHelper.UserPath, frmMain.OFTENGROUP);

            TreeNode group = tvContact.Nodes["tnCYBM"].Nodes["D1"];
            Assert.Equal("研发部", group.Text);
            Assert.Equal(new[] { "u2", "u1" }, group.Nodes.Cast<TreeNode>().Select(n => n.Name));
        }

        [Fact]
        public void DeletetvContactDataRemovesTheEntryFromItsFile()
        {
            TreeView tvStruct, tvContact;
            frmMain main = MainWithTrees(out tvStruct, out tvContact);
            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + frmMain.DEFINEGROUP, "DefineGroups");
            // Each group element carries id, name, sex, online and member-id attributes, with the
            // group name as text; g1 holds u1 and g2 holds u2.
            xml.InsertElement("group", new[] { "id", "GroupName", "Sex", "OnLine", "IdCln" }, new[] { "g1", "项目组", "0", "False", "u1" }, "项目组");
            xml.InsertElement("group", new[] { "id", "GroupName", "Sex", "OnLine", "IdCln" }, new[] { "g2", "午餐组", "0", "False", "u2" }, "午餐组");
            xml.Save();
            // Loading the file first fills tnZDYZ with nodes keyed by group id, so g1 can be
            // selected.
            Call(Operation(), "GetDefineGroup", tvContact.Nodes["tnZDYZ"], LoginHelper.UserPath, frmMain.DEFINEGROUP);

            tvContact.SelectedNode = tvContact.Nodes["tnZDYZ"].Nodes["g1"];
            // The deletion acts on the selected node: it leaves the tree, and its element leaves
            // the define-group file.
            Call(main, "DeletetvContactData");

            Assert.Equal(new[] { "g2" }, tvContact.Nodes["tnZDYZ"].Nodes.Cast<TreeNode>().Select(n => n.Name));
            XmlNodeList left = new XmlHelper(LoginHelper.UserPath + frmMain.DEFINEGROUP, "DefineGroups").GetNodeList("group");
            Assert.Equal("g2", left.Cast<XmlNode>().Single().Attributes["id"].Value);
        }
        #endregion

        #region 自定义组、查找、名片
        [Fact]
        public void ManageDfeGroupAddsAGroupAndEditsItsMembers()
        {
            // Built with the add prompt, the form starts a new group; its user list is keyed by
            // pid.
            frmManageDfeGroup add = new frmManageDfeGroup("填写你要添加的组名称");
            add.Show();
            Field<TextBox>(add, "txtGroupName").Text = "项目组";
            Field<ListView>(add, "lvUsers").Items["u1"].Checked = true;
            Field<ListView>(add, "lvUsers").Items["u3"].Checked = true;
            Field<Button>(add, "btnOK").PerformClick();

            TreeNode groups = new TreeNode();
            Call(Operation(), "GetDefineGroup", groups, LoginHelper.UserPath, frmMain.DEFINEGROUP);
            TreeViewItem group = (TreeViewItem)groups.Nodes[0];
            Assert.Equal(FriendItemdType.DefineGroup, group.ItemType);
            // Members are listed online first: u3 (online) comes before u1 (offline), whatever
            // order they were checked in.
            Assert.Equal(new[] { "u3", "u1" }, group.Nodes.Cast<TreeNode>().Select(n => n.Name));

            SortedList<string, IFriendItem> members = new SortedList<string, IFriendItem>();
            foreach (TreeViewItem n in group.Nodes) members.Add(n.FriendID, n);
            // The form is reopened on the existing group; SelectedList pre-checks its current
            // members, as the next assert shows.
            frmManageDfeGroup manage = new frmManageDfeGroup(group.Text) { SelectedList = members };
            manage.Show();
            Assert.True(Field<ListView>(manage, "lvUsers").Items["u1"].Checked);
            Field<ListView>(manage, "lvUsers").Items["u1"].Checked = false;
            Field<ListView>(manage, "lvUsers").Items["u2"].Checked = true;
            Field<Button>(manage, "btnOK").PerformClick();

            // Loading into the same parent again gives a single group with the unchanged id, now
            // holding u2 and u3 after u1 was unchecked.
            Call(Operation(), "GetDefineGroup", groups, LoginHelper.UserPath, frmMain.DEFINEGROUP);
            Assert.Single(groups.Nodes.Cast<TreeNode>());
            Assert.Equal(group.Name, groups.Nodes[0].Name);
            Assert.Equal(new[] { "u2", "u3" }, groups.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name));
        }

        [Fact]
        public void FindPersonListsUsersWhosePidOrNameContainsTheText()
        {
            frmFindPerson find = new frmFindPerson();
            find.Show();
            // A character from only u2's name matches just u2; the pid fragment u then matches all
            // three users.
            Field<TextBox>(find, "txtKey").Text = "李";
            Field<Button>(find, "btnFind").PerformClick();
            Assert.Equal(new[] { "u2" }, Field<ListView>(find, "lvResult").Items.Cast<ListViewItem>().Select(i => i.Name));

            Field<TextBox>(find, "txtKey").Text = "u";
            Field<Button>(find, "btnFind").PerformClick();
            Assert.Equal(3, Field<ListView>(find, "lvResult").Items.Count);
            find.Close();
        }
        #endregion

        #region 个人资料和设置
        [Fact]
        public void PersonDetailShowsBasicInfoAndContactWays()
        {
            frmPersonDetail detail = new frmPersonDetail { UserPID = "u2" };
            detail.Show();
            TreeView tv = Field<TreeView>(detail, "tvDetail");
            // Node 0 of the detail tree shows the basic fields, and node 1 shows the contact
            // fields.
            tv.SelectedNode = tv.Nodes[0];
            Assert.Equal("李四", Field<TextBox>(detail, "txtUserName").Text);
            Assert.Equal("研发部", Field<TextBox>(detail, "txtDeptName").Text);
            tv.SelectedNode = tv.Nodes[1];
            Assert.Equal("13800000002", Field<TextBox>(detail, "txtMobile").Text);
            Assert.Equal("u2@x", Field<TextBox>(detail, "txtEmail").Text);
            detail.Close();

            // 用户文件里没有这个人:资料空着
            frmPersonDetail nobody = new frmPersonDetail { UserPID = "u9" };
            nobody.Show();
            tv = Field<TreeView>(nobody, "tvDetail");
            tv.SelectedNode = tv.Nodes[0];
            // The key handler also runs on each node, and the fields must stay empty for a pid the
            // user XML lacks.
            Call(nobody, "tvDetail_KeyPress", tv, new KeyPressEventArgs(' '));
            tv.SelectedNode = tv.Nodes[1];
            Call(nobody, "tvDetail_KeyPress", tv, new KeyPressEventArgs(' '));
            Assert.Equal("", Field<TextBox>(nobody, "txtUserName").Text);
            Assert.Equal("", Field<TextBox>(nobody, "txtMobile").Text);
            nobody.Close();
        }

        [Fact]
        public void UpdatePwdRefusesEmptyFieldsMismatchedRepeatAndUnreachableServer()
        {
            frmPersonDetail detail = new frmPersonDetail { Text = "个人设置", UserPID = LoginHelper.UserPid };
            Field<TextBox>(detail, "txtPrimaryPwd").Text = "old";
            Field<TextBox>(detail, "txtNewPwd").Text = "new1";
            // The first attempt leaves the repeat box empty and must be refused as empty input;
            // the second fills it with a different value and must be refused as a mismatch.
            List<string> shown = CloseMessageBoxes(() => Call(detail, "btnUpdatePwd_Click", null, EventArgs.Empty));
            Field<TextBox>(detail, "txtNewPwdRepeat").Text = "new2";
            shown.AddRange(CloseMessageBoxes(() => Call(detail, "btnUpdatePwd_Click", null, EventArgs.Empty)));
            // After the two refusals the old-password box has been cleared.
            Assert.Equal("", Field<TextBox>(detail, "txtPrimaryPwd").Text);

            // 消息服务器连不上
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            // Starting a listener on port 0 takes a free port, and stopping it again leaves
            // nothing listening there, so the connect attempt that follows is refused.
            closed.Start();
            LoginHelper.MessageServer = "127.0.0.1";
            LoginHelper.MessagePort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Field<TextBox>(detail, "txtPrimaryPwd").Text = "old";
            Field<TextBox>(detail, "txtNewPwd").Text = "new";
            Field<TextBox>(detail, "txtNewPwdRepeat").Text = "new";
            shown.AddRange(CloseMessageBoxes(() => Call(detail, "btnUpdatePwd_Click", null, EventArgs.Empty)));

            Assert.Equal(new[] { "输入数据不能为空!", "重复密码有误!", "发送修改密码申请失败,请重试!" }, shown);
        }

        [Fact]
        public void UpdatePwdSendsTheRequestTheServerAnswersOnTheUsersConnection()
        {
            // A real MsgServer on loopback receives the request. The handler's connection waits in
            // the listen backlog, so Accept still returns it after the click.
            Soldetia.NetMessage.MsgServer server = NetworkTests.StartMsgServer();
            LoginHelper.MessageServer = server.Host;
            LoginHelper.MessagePort = server.Port;
            frmPersonDetail detail = new frmPersonDetail { Text = "个人设置", UserPID = LoginHelper.UserPid };
            Field<TextBox>(detail, "txtPrimaryPwd").Text = "old";
            Field<TextBox>(detail, "txtNewPwd").Text = "new";
            Field<TextBox>(detail, "txtNewPwdRepeat").Text = "new";
            Call(detail, "btnUpdatePwd_Click", null, EventArgs.Empty);
            System.Net.Sockets.Socket accepted = server.ServerSocket.Accept();
            // The received text is split into fields; the first four are the mark string, this
            // user's pid, the old password and the new one.
            string[] request = Soldetia.NetMessage.MsgMarkDefine.GetReceiveString(server.CommonReceiveString(accepted));
            accepted.Close();
            server.Close();
            Assert.Equal(new[] { "e3c6b6fd-9291-4366-9336-751e85a2e0da", LoginHelper.UserPid, "old", "new" }, request.Take(4));

            TreeView tvStruct, tvContact;
            frmMain main = MainWithTrees(out tvStruct, out tvContact);
            string answer = "f3c6b6fa-9291-4936-9336-752e85a2e0da" + '\u0001' + "false" + '\u0001' + "notcorrect";
            List<string> shown = CloseMessageBoxes(() => Call(main, "ProcessingReceiveMessage", new ReceiveMessageSocket(answer, null)));
            Assert.Equal(new[] { "输入密码不正确!" }, shown);
        }
        #endregion

        #region 记录管理器
        [Fact]
        public void RecordManagerFoldsMessagesByPidAndShowsTheDefaultContact()
        {
            CreateRecordFiles();
            MessageLocalOperation op = Operation();
            // Three u2 messages (sent, received, sent) and one to u3. The first u2 message differs
            // from the rest by one flag set to True and a size of 12, and the checks below find it
            // shown bold at 12 points.
            op.SaveSendMessage("u2", "李四", "1", "2026-01-01 10:00:00", "第一句", "", false, "宋体", "False", "True", "False", "False", "12", "0");
            // The u3 text carries a face tag, which the record view shows as a PictureBox.
            op.SaveSendMessage("u3", "王五", "1", "2026-01-01 10:01:00", "另一个人<face?1.gif>", "", false, "宋体", "False", "False", "False", "False", "10", "0");
            op.SaveReceivedMessage(LoginHelper.UserPid + ",u2", "", "u2", "李四", "1", "2026-01-01 10:02:00", "第二句", "", "宋体", "False", "False", "False", "False", "10", "0");
            op.SaveSendMessage("u2", "李四", "1", "2026-01-01 10:03:00", "第三句", "", false, "宋体", "False", "False", "False", "False", "10", "0");

            // The group send is kept apart from single chats and appears only under the second
            // message type.
            op.SaveSendMessage("u1,u2", "张三,李四", "1", "2026-01-01 10:04:00", "群里的话", "", true, "宋体", "False", "False", "False", "False", "10", "0");

            // The pid argument picks the conversation that is selected when the manager opens.
            frmRecordManager manager = new frmRecordManager("u2");
            manager.Show();
            TreeView tvMsgType = Field<TreeView>(manager, "tvMsgType");

            ListView list = Field<ListView>(manager, "lvChatList");
            // Single chats are folded per pid: u2 shows its latest time and a count of 3 covering
            // sent and received messages, then u3 follows.
            Assert.Equal(new[] { "u2", "u3" }, list.Items.Cast<ListViewItem>().Select(i => i.Name));
            Assert.Equal("2026-01-01 10:03:00", list.Items["u2"].SubItems[1].Text);
            Assert.Equal("3", list.Items["u2"].SubItems[2].Text);
            Assert.True(list.Items["u2"].Selected);
            RichTextBox record = Field<RichTextBox>(manager, "txtRecord");
            Assert.Contains("第三句", record.Text);
            Assert.DoesNotContain("另一个人", record.Text);
            record.Select(record.Text.IndexOf("第一句"), 3);
            Assert.True(record.SelectionFont.Bold);
            Assert.Equal(12f, record.SelectionFont.Size);

            // 换看另一个会话时,先前显示的表情图片释放
            list.SelectedItems.Clear();
            // The selection is cleared before each switch so only one conversation is selected;
            // showing u3 puts one PictureBox for its face into the record box.
            list.Items["u3"].Selected = true;
            Image face = record.Controls.OfType<PictureBox>().Single().Image;
            list.SelectedItems.Clear();
            list.Items["u2"].Selected = true;
            // Reading Width of a disposed Image throws ArgumentException, which shows that u3's
            // face image was released when u2 was shown again.
            Assert.Throws<ArgumentException>(() => face.Width);

            // Node 1 of the message-type tree switches the list to group conversations, keyed by
            // the joined pid list.
            tvMsgType.SelectedNode = tvMsgType.Nodes[1];
            Assert.Equal(new[] { "u1,u2" }, list.Items.Cast<ListViewItem>().Select(i => i.Name));
            Assert.Contains("群里的话", record.Text);
            manager.Close();
        }
        #endregion
    }
}
