using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Soldetia.Common;
using Soldetia.NetMessage;
using Soldetia.Calvitec.IM.TabControlExt;
using Soldetia.Calvitec.IM.ButtonExt; 
namespace Soldetia.Calvitec.IM
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("常用联系人", 4, 5);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("自定义组", 4, 5);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("常用部门", 4, 5);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("最近联系人", 4, 5);

            this.tabControl = new Soldetia.Calvitec.IM.TabControlExt.TabControlExt();
            this.tpStruct = new System.Windows.Forms.TabPage();
            this.tvStruct = new System.Windows.Forms.TreeView();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mIRefreshStruct = new System.Windows.Forms.ToolStripMenuItem();
            this.mISendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.mISendSms = new System.Windows.Forms.ToolStripMenuItem();
            this.mIMoveToGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mIMoveToContact = new System.Windows.Forms.ToolStripMenuItem();
            this.mIShieldMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.mIRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.mIUserInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.iLFriend = new System.Windows.Forms.ImageList(this.components);
            this.btnStruct = new Soldetia.Calvitec.IM.ButtonExt.ButtonExt();
            this.tvContact = new System.Windows.Forms.TreeView();
            this.contextMenu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mIDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mIMngDefGrp = new System.Windows.Forms.ToolStripMenuItem();
            this.btnContact = new Soldetia.Calvitec.IM.ButtonExt.ButtonExt();
            this.tpAddressBook = new System.Windows.Forms.TabPage();
            this.tpWebStationLink = new System.Windows.Forms.TabPage();
            this.menuStripTop = new System.Windows.Forms.MenuStrip();
            this.mIFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mIChangeUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mIUserState = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mIPersonalSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mISysSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mIExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mIContact = new System.Windows.Forms.ToolStripMenuItem();
            this.mISearchContact = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mIManageContact = new System.Windows.Forms.ToolStripMenuItem();
            this.mIAddOftenPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.mIDelOftenPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mIAddToOftenPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.mIManageSelfGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mIManageGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.mIAddOftenGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mIDelOftenGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mIManageContacts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mIShowStates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mIShowContactInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.lblLineDeep = new System.Windows.Forms.Label();
            this.lblLineLight = new System.Windows.Forms.Label();
            this.lblLineLight1 = new System.Windows.Forms.Label();
            this.lblLineDeep1 = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblUnReadMsgCount = new System.Windows.Forms.Label();
            this.lblDownlineMsgCount = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.tabControl.SuspendLayout();
            this.tpStruct.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.contextMenu2.SuspendLayout();
            this.menuStripTop.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControl.ArrowColor = System.Drawing.Color.Transparent;
            this.tabControl.BackColor = System.Drawing.Color.Transparent;
            this.tabControl.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabControl.Controls.Add(this.tpStruct);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(22, 22);
            this.tabControl.Location = new System.Drawing.Point(3, 124);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Drawing.Point(0, 5);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new System.Drawing.Size(204, 470);
            this.tabControl.TabIndex = 0;
            // 
            // tpStruct
            // 
            this.tpStruct.BackColor = System.Drawing.Color.Transparent;
            this.tpStruct.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tpStruct.Controls.Add(this.tvStruct);
            this.tpStruct.Controls.Add(this.btnStruct);
            this.tpStruct.Controls.Add(this.tvContact);
            this.tpStruct.Controls.Add(this.btnContact);
            this.tpStruct.Location = new System.Drawing.Point(26, 4);
            this.tpStruct.Margin = new System.Windows.Forms.Padding(0);
            this.tpStruct.Name = "tpStruct";
            this.tpStruct.Size = new System.Drawing.Size(174, 462);
            this.tpStruct.TabIndex = 0;
            this.tpStruct.ToolTipText = "组织架构";
            // 
            // tvStruct
            // 
            this.tvStruct.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvStruct.ContextMenuStrip = this.contextMenu;
            this.tvStruct.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvStruct.FullRowSelect = true;
            this.tvStruct.HideSelection = false;
            this.tvStruct.ImageIndex = 0;
            this.tvStruct.ImageList = this.iLFriend;
            this.tvStruct.ItemHeight = 24;
            this.tvStruct.Location = new System.Drawing.Point(0, 143);
            this.tvStruct.Margin = new System.Windows.Forms.Padding(0);
            this.tvStruct.Name = "tvStruct";
            this.tvStruct.SelectedImageIndex = 0;
            this.tvStruct.ShowLines = false;
            this.tvStruct.ShowPlusMinus = false;
            this.tvStruct.ShowRootLines = false;
            this.tvStruct.Size = new System.Drawing.Size(174, 227);
            this.tvStruct.TabIndex = 1;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIRefreshStruct,
            this.mISendMail,
            this.mISendSms,
            this.mIMoveToGroup,
            this.mIMoveToContact,
            this.mIShieldMsg,
            this.mIRecord,
            this.mIUserInfo});
            this.contextMenu.Name = "contextMenuStrip2";
            this.contextMenu.Size = new System.Drawing.Size(185, 180);
            // 
            // mIRefreshStruct
            // 
            this.mIRefreshStruct.Name = "mIRefreshStruct";
            this.mIRefreshStruct.Size = new System.Drawing.Size(184, 22);
            this.mIRefreshStruct.Text = "刷新(&F)";
            // 
            // mISendMail
            // 
            this.mISendMail.Name = "mISendMail";
            this.mISendMail.Size = new System.Drawing.Size(184, 22);
            this.mISendMail.Text = "发送邮件(&E)";
            // 
            // mISendSms
            // 
            this.mISendSms.Name = "mISendSms";
            this.mISendSms.Size = new System.Drawing.Size(184, 22);
            this.mISendSms.Text = "发送手机短信(&M)";
            // 
            // mIMoveToGroup
            // 
            this.mIMoveToGroup.Name = "mIMoveToGroup";
            this.mIMoveToGroup.Size = new System.Drawing.Size(184, 22);
            this.mIMoveToGroup.Text = "添加到常用部门(&G)";
            // 
            // mIMoveToContact
            // 
            this.mIMoveToContact.Name = "mIMoveToContact";
            this.mIMoveToContact.Size = new System.Drawing.Size(184, 22);
            this.mIMoveToContact.Text = "转移至常用联系人(&A)";
            // 
            // mIShieldMsg
            // 
            this.mIShieldMsg.Name = "mIShieldMsg";
            this.mIShieldMsg.Size = new System.Drawing.Size(184, 22);
            this.mIShieldMsg.Text = "屏蔽消息(&I)";
            // 
            // mIRecord
            // 
            this.mIRecord.Name = "mIRecord";
            this.mIRecord.Size = new System.Drawing.Size(184, 22);
            this.mIRecord.Text = "查看聊天记录(&W)";
            // 
            // mIUserInfo
            // 
            this.mIUserInfo.Name = "mIUserInfo";
            this.mIUserInfo.Size = new System.Drawing.Size(184, 22);
            this.mIUserInfo.Text = "查看联系人资料(&P)";
            // 
            // iLFriend
            // 
            this.iLFriend.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iLFriend.ImageStream")));
            this.iLFriend.TransparentColor = System.Drawing.Color.Transparent;
            this.iLFriend.Images.SetKeyName(0, "nvzaixian.png");
            this.iLFriend.Images.SetKeyName(1, "nanzaixian.png");
            this.iLFriend.Images.SetKeyName(2, "nvbuzaixian.png");
            this.iLFriend.Images.SetKeyName(3, "nanbuzaixian.png");
            this.iLFriend.Images.SetKeyName(4, "company1.png");
            this.iLFriend.Images.SetKeyName(5, "company2.png");
            this.iLFriend.Images.SetKeyName(6, "zu.png");
            this.iLFriend.Images.SetKeyName(7, "grilonline.ico");
            this.iLFriend.Images.SetKeyName(8, "boyonline.ico");
            this.iLFriend.Images.SetKeyName(9, "grildownline.ico");
            this.iLFriend.Images.SetKeyName(10, "boydownline.ico");
            this.iLFriend.Images.SetKeyName(11, "nodeclose.ico");
            this.iLFriend.Images.SetKeyName(12, "nodeopen.ico");
            this.iLFriend.Images.SetKeyName(13, "multi.png");
            // 
            // btnStruct
            // 
            this.btnStruct.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnStruct.Location = new System.Drawing.Point(0, 120);
            this.btnStruct.Margin = new System.Windows.Forms.Padding(0);
            this.btnStruct.Name = "btnStruct";
            this.btnStruct.RoundStyle = Soldetia.Calvitec.IM.ButtonExt.RoundStyle.None;
            this.btnStruct.Size = new System.Drawing.Size(174, 23);
            this.btnStruct.TabIndex = 0;
            this.btnStruct.Text = "组织架构";
            this.btnStruct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStruct.UseVisualStyleBackColor = true;
            // 
            // tvContact
            // 
            this.tvContact.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvContact.ContextMenuStrip = this.contextMenu2;
            this.tvContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.tvContact.FullRowSelect = true;
            this.tvContact.HideSelection = false;
            this.tvContact.ImageIndex = 0;
            this.tvContact.ImageList = this.iLFriend;
            this.tvContact.ItemHeight = 24;
            this.tvContact.Location = new System.Drawing.Point(0, 23);
            this.tvContact.Margin = new System.Windows.Forms.Padding(0);
            this.tvContact.Name = "tvContact";
            treeNode1.ImageIndex = 4;
            treeNode1.Name = "tnCYLXR";
            treeNode1.SelectedImageIndex = 5;
            treeNode1.Text = "常用联系人";
            treeNode2.ImageIndex = 4;
            treeNode2.Name = "tnZDYZ";
            treeNode2.SelectedImageIndex = 5;
            treeNode2.Text = "自定义组";
            treeNode3.ImageIndex = 4;
            treeNode3.Name = "tnCYBM";
            treeNode3.SelectedImageIndex = 5;
            treeNode3.Text = "常用部门";
            treeNode4.ImageIndex = 4;
            treeNode4.Name = "tnZJLXR";
            treeNode4.SelectedImageIndex = 5;
            treeNode4.Text = "最近联系人";
            this.tvContact.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            this.tvContact.SelectedImageIndex = 0;
            this.tvContact.ShowLines = false;
            this.tvContact.ShowPlusMinus = false;
            this.tvContact.ShowRootLines = false;
            this.tvContact.Size = new System.Drawing.Size(174, 97);
            this.tvContact.TabIndex = 1;
            // 
            // contextMenu2
            // 
            this.contextMenu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIDelete,
            this.mIMngDefGrp});
            this.contextMenu2.Name = "contextMenu2";
            this.contextMenu2.Size = new System.Drawing.Size(161, 48);
            // 
            // mIDelete
            // 
            this.mIDelete.Name = "mIDelete";
            this.mIDelete.Size = new System.Drawing.Size(160, 22);
            this.mIDelete.Text = "删除(&D)";
            // 
            // mIMngDefGrp
            // 
            this.mIMngDefGrp.Name = "mIMngDefGrp";
            this.mIMngDefGrp.Size = new System.Drawing.Size(160, 22);
            this.mIMngDefGrp.Text = "管理自定义组(&M)";
            // 
            // btnContact
            // 
            this.btnContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnContact.Location = new System.Drawing.Point(0, 0);
            this.btnContact.Margin = new System.Windows.Forms.Padding(0);
            this.btnContact.Name = "btnContact";
            this.btnContact.RoundStyle = Soldetia.Calvitec.IM.ButtonExt.RoundStyle.None;
            this.btnContact.Size = new System.Drawing.Size(174, 23);
            this.btnContact.TabIndex = 0;
            this.btnContact.Text = "联系人";
            this.btnContact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnContact.UseVisualStyleBackColor = true;
            // 
            // tpAddressBook
            // 
            this.tpAddressBook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tpAddressBook.Location = new System.Drawing.Point(26, 4);
            this.tpAddressBook.Name = "tpAddressBook";
            this.tpAddressBook.Padding = new System.Windows.Forms.Padding(3);
            this.tpAddressBook.Size = new System.Drawing.Size(174, 462);
            this.tpAddressBook.TabIndex = 1;
            this.tpAddressBook.ToolTipText = "通讯录";
            this.tpAddressBook.UseVisualStyleBackColor = true;
            // 
            // tpWebStationLink
            // 
            this.tpWebStationLink.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tpWebStationLink.Location = new System.Drawing.Point(26, 4);
            this.tpWebStationLink.Name = "tpWebStationLink";
            this.tpWebStationLink.Padding = new System.Windows.Forms.Padding(3);
            this.tpWebStationLink.Size = new System.Drawing.Size(174, 462);
            this.tpWebStationLink.TabIndex = 2;
            this.tpWebStationLink.ToolTipText = "网站链接";
            this.tpWebStationLink.UseVisualStyleBackColor = true;
            // 
            // menuStripTop
            // 
            this.menuStripTop.AutoSize = false;
            this.menuStripTop.BackColor = System.Drawing.Color.Transparent;
            this.menuStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIFile,
            this.mIContact});
            this.menuStripTop.Location = new System.Drawing.Point(3, 26);
            this.menuStripTop.Name = "menuStripTop";
            this.menuStripTop.Size = new System.Drawing.Size(204, 20);
            this.menuStripTop.TabIndex = 1;
            // 
            // mIFile
            // 
            this.mIFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIChangeUser,
            this.toolStripSeparator1,
            this.mIUserState,
            this.toolStripSeparator2,
            this.mIPersonalSettings,
            this.mISysSettings,
            this.toolStripSeparator6,
            this.mIExit});
            this.mIFile.Name = "mIFile";
            this.mIFile.Size = new System.Drawing.Size(59, 16);
            this.mIFile.Text = "文件(&F)";
            // 
            // mIChangeUser
            // 
            this.mIChangeUser.Name = "mIChangeUser";
            this.mIChangeUser.Size = new System.Drawing.Size(136, 22);
            this.mIChangeUser.Text = "更改用户(&W)";
            this.mIChangeUser.Click += new System.EventHandler(this.mIChangeUser_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // mIUserState
            // 
            this.mIUserState.Name = "mIUserState";
            this.mIUserState.Size = new System.Drawing.Size(136, 22);
            this.mIUserState.Text = "我的状态";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // mIPersonalSettings
            // 
            this.mIPersonalSettings.Name = "mIPersonalSettings";
            this.mIPersonalSettings.Size = new System.Drawing.Size(136, 22);
            this.mIPersonalSettings.Text = "个人设置(&P)";
            this.mIPersonalSettings.Click += new System.EventHandler(this.mIPersonalSettings_Click);
            // 
            // mISysSettings
            // 
            this.mISysSettings.Name = "mISysSettings";
            this.mISysSettings.Size = new System.Drawing.Size(136, 22);
            this.mISysSettings.Text = "系统设置(&S)";
            this.mISysSettings.Click += new System.EventHandler(this.mISysSettings_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(133, 6);
            // 
            // mIExit
            // 
            this.mIExit.Name = "mIExit";
            this.mIExit.Size = new System.Drawing.Size(136, 22);
            this.mIExit.Text = "退出(&X)";
            this.mIExit.Click += new System.EventHandler(this.mIExit_Click);
            // 
            // mIContact
            // 
            this.mIContact.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mISearchContact,
            this.toolStripSeparator3,
            this.mIManageContact,
            this.mIManageSelfGroup,
            this.mIManageGroups,
            this.mIManageContacts,
            this.toolStripSeparator5,
            this.mIShowStates,
            this.toolStripSeparator4,
            this.mIShowContactInfo});
            this.mIContact.Name = "mIContact";
            this.mIContact.Size = new System.Drawing.Size(71, 16);
            this.mIContact.Text = "联系人(&C)";
            // 
            // mISearchContact
            // 
            this.mISearchContact.Name = "mISearchContact";
            this.mISearchContact.Size = new System.Drawing.Size(172, 22);
            this.mISearchContact.Text = "查找联系人(&S)";
            this.mISearchContact.Click += new System.EventHandler(this.mISearchContact_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
            // 
            // mIManageContact
            // 
            this.mIManageContact.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIAddOftenPerson,
            this.mIDelOftenPerson,
            this.toolStripSeparator7,
            this.mIAddToOftenPerson});
            this.mIManageContact.Name = "mIManageContact";
            this.mIManageContact.Size = new System.Drawing.Size(172, 22);
            this.mIManageContact.Text = "管理联系人(&U)";
            // 
            // mIAddOftenPerson
            // 
            this.mIAddOftenPerson.Name = "mIAddOftenPerson";
            this.mIAddOftenPerson.Size = new System.Drawing.Size(184, 22);
            this.mIAddOftenPerson.Text = "添加联系人(&A)";
            this.mIAddOftenPerson.Click += new System.EventHandler(this.mIAddOftenPerson_Click);
            // 
            // mIDelOftenPerson
            // 
            this.mIDelOftenPerson.Name = "mIDelOftenPerson";
            this.mIDelOftenPerson.Size = new System.Drawing.Size(184, 22);
            this.mIDelOftenPerson.Text = "删除联系人(&D)";
            this.mIDelOftenPerson.Click += new System.EventHandler(this.mIDelOftenPerson_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(181, 6);
            // 
            // mIAddToOftenPerson
            // 
            this.mIAddToOftenPerson.Name = "mIAddToOftenPerson";
            this.mIAddToOftenPerson.Size = new System.Drawing.Size(184, 22);
            this.mIAddToOftenPerson.Text = "添加到常用联系人(&B)";
            this.mIAddToOftenPerson.Click += new System.EventHandler(this.mIAddToOftenPerson_Click);
            // 
            // mIManageSelfGroup
            // 
            this.mIManageSelfGroup.Name = "mIManageSelfGroup";
            this.mIManageSelfGroup.Size = new System.Drawing.Size(172, 22);
            this.mIManageSelfGroup.Text = "添加自定义组(&R)";
            this.mIManageSelfGroup.Click += new System.EventHandler(this.mIManageSelfGroup_Click);
            // 
            // mIManageGroups
            // 
            this.mIManageGroups.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIAddOftenGroup,
            this.mIDelOftenGroup});
            this.mIManageGroups.Name = "mIManageGroups";
            this.mIManageGroups.Size = new System.Drawing.Size(172, 22);
            this.mIManageGroups.Text = "管理常用部门(&M)";
            // 
            // mIAddOftenGroup
            // 
            this.mIAddOftenGroup.Name = "mIAddOftenGroup";
            this.mIAddOftenGroup.Size = new System.Drawing.Size(160, 22);
            this.mIAddOftenGroup.Text = "添加常用部门(&A)";
            this.mIAddOftenGroup.Click += new System.EventHandler(this.mIAddOftenGroup_Click);
            // 
            // mIDelOftenGroup
            // 
            this.mIDelOftenGroup.Name = "mIDelOftenGroup";
            this.mIDelOftenGroup.Size = new System.Drawing.Size(160, 22);
            this.mIDelOftenGroup.Text = "删除常用部门(&D)";
            this.mIDelOftenGroup.Click += new System.EventHandler(this.mIDelOftenGroup_Click);
            // 
            // mIManageContacts
            // 
            this.mIManageContacts.Name = "mIManageContacts";
            this.mIManageContacts.Size = new System.Drawing.Size(172, 22);
            this.mIManageContacts.Text = "管理外部联系人(&B)";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(169, 6);
            // 
            // mIShowStates
            // 
            this.mIShowStates.Name = "mIShowStates";
            this.mIShowStates.Size = new System.Drawing.Size(172, 22);
            this.mIShowStates.Text = "显示方式";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(169, 6);
            // 
            // mIShowContactInfo
            // 
            this.mIShowContactInfo.Name = "mIShowContactInfo";
            this.mIShowContactInfo.Size = new System.Drawing.Size(172, 22);
            this.mIShowContactInfo.Text = "查看联系人资料(&P)";
            this.mIShowContactInfo.Click += new System.EventHandler(this.mIShowContactInfo_Click);
            // 
            // lblLineDeep
            // 
            this.lblLineDeep.BackColor = System.Drawing.Color.Maroon;
            this.lblLineDeep.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineDeep.Location = new System.Drawing.Point(3, 24);
            this.lblLineDeep.Margin = new System.Windows.Forms.Padding(0);
            this.lblLineDeep.Name = "lblLineDeep";
            this.lblLineDeep.Size = new System.Drawing.Size(204, 1);
            this.lblLineDeep.TabIndex = 2;
            // 
            // lblLineLight
            // 
            this.lblLineLight.BackColor = System.Drawing.Color.Black;
            this.lblLineLight.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineLight.Location = new System.Drawing.Point(3, 25);
            this.lblLineLight.Margin = new System.Windows.Forms.Padding(0);
            this.lblLineLight.Name = "lblLineLight";
            this.lblLineLight.Size = new System.Drawing.Size(204, 1);
            this.lblLineLight.TabIndex = 3;
            // 
            // lblLineLight1
            // 
            this.lblLineLight1.BackColor = System.Drawing.Color.Black;
            this.lblLineLight1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineLight1.Location = new System.Drawing.Point(3, 47);
            this.lblLineLight1.Margin = new System.Windows.Forms.Padding(0);
            this.lblLineLight1.Name = "lblLineLight1";
            this.lblLineLight1.Size = new System.Drawing.Size(204, 1);
            this.lblLineLight1.TabIndex = 5;
            // 
            // lblLineDeep1
            // 
            this.lblLineDeep1.BackColor = System.Drawing.Color.Maroon;
            this.lblLineDeep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLineDeep1.Location = new System.Drawing.Point(3, 46);
            this.lblLineDeep1.Margin = new System.Windows.Forms.Padding(0);
            this.lblLineDeep1.Name = "lblLineDeep1";
            this.lblLineDeep1.Size = new System.Drawing.Size(204, 1);
            this.lblLineDeep1.TabIndex = 4;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.lblUnReadMsgCount);
            this.pnlTop.Controls.Add(this.lblDownlineMsgCount);
            this.pnlTop.Controls.Add(this.lblUserName);
            this.pnlTop.Controls.Add(this.picLogo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(3, 48);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(204, 76);
            this.pnlTop.TabIndex = 6;
            // 
            // lblUnReadMsgCount
            // 
            this.lblUnReadMsgCount.AutoSize = true;
            this.lblUnReadMsgCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUnReadMsgCount.Font = new System.Drawing.Font("黑体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUnReadMsgCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUnReadMsgCount.Location = new System.Drawing.Point(129, 48);
            this.lblUnReadMsgCount.Name = "lblUnReadMsgCount";
            this.lblUnReadMsgCount.Size = new System.Drawing.Size(49, 14);
            this.lblUnReadMsgCount.TabIndex = 3;
            this.lblUnReadMsgCount.Text = "   (0)";
            this.lblUnReadMsgCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDownlineMsgCount
            // 
            this.lblDownlineMsgCount.AutoSize = true;
            this.lblDownlineMsgCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDownlineMsgCount.Font = new System.Drawing.Font("黑体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDownlineMsgCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDownlineMsgCount.Location = new System.Drawing.Point(73, 48);
            this.lblDownlineMsgCount.Name = "lblDownlineMsgCount";
            this.lblDownlineMsgCount.Size = new System.Drawing.Size(49, 14);
            this.lblDownlineMsgCount.TabIndex = 2;
            this.lblDownlineMsgCount.Text = "   (0)";
            this.lblDownlineMsgCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(73, 11);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(89, 12);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "张晓明（1000）";
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(3, 7);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(63, 63);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(210, 597);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.lblLineLight1);
            this.Controls.Add(this.lblLineDeep1);
            this.Controls.Add(this.menuStripTop);
            this.Controls.Add(this.lblLineLight);
            this.Controls.Add(this.lblLineDeep);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripTop;
            this.MinimumSize = new System.Drawing.Size(210, 350);
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.Text = "星辰客服";
            this.tabControl.ResumeLayout(false);
            this.tpStruct.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.contextMenu2.ResumeLayout(false);
            this.menuStripTop.ResumeLayout(false);
            this.menuStripTop.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }
       
        #endregion

        #region Variable
        private TabControlExt.TabControlExt tabControl;
        private TabPage tpStruct;
        private TabPage tpAddressBook;
        private TabPage tpWebStationLink;
        private MenuStrip menuStripTop;
        private Label lblLineDeep;
        private Label lblLineLight;
        private Label lblLineLight1;
        private Label lblLineDeep1;
        private ToolStripMenuItem mIFile;
        private Panel pnlTop;
        private PictureBox picLogo;
        private Label lblUserName;
        private Label lblUnReadMsgCount;
        private Label lblDownlineMsgCount;
        private ButtonExt.ButtonExt btnStruct;
        private ButtonExt.ButtonExt btnContact;
        private ToolStripMenuItem mIContact;
        private TreeView tvStruct;
        private TreeView tvContact;
        private ToolStripMenuItem mIExit;
        private ToolStripMenuItem mIChangeUser;
        private ToolStripMenuItem mIUserState;
        private ToolStripMenuItem mIPersonalSettings;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mISysSettings;
        private ToolStripMenuItem mISearchContact;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mIManageContact;
        private ToolStripMenuItem mIManageGroups;
        private ToolStripMenuItem mIManageContacts;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mIShowStates;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mIShowContactInfo;
        private ToolStripSeparator toolStripSeparator6;
        private ImageList iLFriend;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem mIRefreshStruct;
        private ToolStripMenuItem mISendMail;
        private ToolStripMenuItem mISendSms;
        private ToolStripMenuItem mIMoveToContact;
        private ToolStripMenuItem mIShieldMsg;
        private ToolStripMenuItem mIRecord;
        private ToolStripMenuItem mIUserInfo;
        private ToolStripMenuItem mIMoveToGroup;
        private ContextMenuStrip contextMenu2;
        private ToolStripMenuItem mIDelete;
        private ToolStripMenuItem mIAddOftenPerson;
        private ToolStripMenuItem mIDelOftenPerson;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mIAddToOftenPerson;
        private ToolStripMenuItem mIAddOftenGroup;
        private ToolStripMenuItem mIDelOftenGroup;
        private ToolStripMenuItem mIMngDefGrp;
        private ToolStripMenuItem mIManageSelfGroup;

        /// <summary>
        /// 网络消息客户端
        /// </summary>
        private IMsgClient msgClient;//网络消息
        #endregion
    }
}
