/*
 * Implements a chat window that keeps a sorted map of member IDs to friend items, shows the
 * members in a side list, and sends typed text, inline face images, pictures and files to every
 * other member through the message and file servers. Text goes from SendMsg to SendContext; when
 * pictures are queued it goes instead to SendImage, which uploads each picture and then
 * SendImageMsg sends one message listing them all. Files go through SendFile to a transfer control
 * whose completion callback reaches SetFileName and SendFileMsg. Incoming messages enter through
 * the public AppendMsgToList overloads, which render them and save them to local record files. The
 * member map, the queued picture and face lists and the chosen send key are shared state that
 * these paths read, and that SendMsg clears after a successful send.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Common;
using Soldetia.NetMessage;
using Soldetia.Network;
using Soldetia.Calvitec.IM.TreeViewExt;
using Soldetia.Calvitec.IM.ToolStripExt;
using Soldetia.Calvitec.IM.Emotion;
using Soldetia.Calvitec.IM.PopupControlHost;
using Soldetia.Calvitec.IM.CaptureImageTool;
using Soldetia.Calvitec.IM.Properties;
using Soldetia.Calvitec.IM.RichTextBoxExt;
using Soldetia.SMSSend;

namespace Soldetia.Calvitec.IM
{
	/// <summary>
	/// 聊天窗体
	/// </summary>
	public class frmChatForm : BasicForm
	{
        /// <summary>
        /// Win32 call used by CaptureCursor to load a cursor file from the theme image folder; it
        /// returns a cursor handle, or a zero handle when the load fails.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "LoadCursorFromFile")]
        static extern IntPtr LoadCursorFromFile(string fileName);

        #region 成员变量

        /// <summary>
        /// Designer container for components disposed with the form; the refresh timer created in
        /// Form_Load is added to it, so its lifetime ends with the window.
        /// </summary>
        private IContainer components = null;

        private const string DEFAULTFACE = "";

        /// <summary>
        /// Upper limit of queued pictures per message. CaptureImage, LocalImageSelect and the drop
        /// handler each throw before inserting once _sendgifs already holds this many, so one send
        /// carries at most 10 pictures.
        /// </summary>
        private const int PICTURECOUNT = 10;

        /// <summary>
        /// Folder, relative to the application path, holding the face images; the emotion dropdown
        /// reads face.xml from here and AppendMsgToList loads the file named in each
        /// &lt;face?name&gt; tag from here.
        /// </summary>
        public const string FACE = @"Face/";

        //键盘发送键
        private Keys _sendkeys = Keys.Control | Keys.Return;

        /// <summary>
        /// Face picker, created by FaceSelect on first use and reused afterwards.
        /// </summary>
        private EmotionDropdown _emotion = null;

        /// <summary>
        /// ShowWindow command that shows a window without activating it, used by the private
        /// ShowWindow helper.
        /// </summary>
        private const int SW_SHOWNOACTIVATE = 4;

        //窗体动画效果
        private const uint AW_VER_NEGATIVE = 0x00000008;
        /// <summary>
        /// Flags combined in ShowPopup: AW_SLIDE with AW_VER_NEGATIVE slides the window in from
        /// bottom to top, and AW_ACTIVATE activates it as it appears.
        /// </summary>
        private const uint AW_ACTIVATE = 0x00020000;
        private const uint AW_SLIDE = 0x00040000;

        //聊天对象简略信息
        private SortedList<string, IFriendItem> _chatfriendlist = new SortedList<string, IFriendItem>();

        //将要发送的动画元素
        private GifList _sendgifs = new GifList();

        //将要发送的表情元素
        private FaceList _sendfaces = new FaceList(); 

        //异步代理
        private delegate void DSendMsg(string userPIDs, string userNames);
        /// <summary>
        /// DynamicInvoke runs these delegates synchronously on the calling thread and wraps any
        /// exception in a TargetInvocationException, which is why SendMsg reports the inner
        /// exception.
        /// </summary>
        private delegate void DSendFile(string path);
        /// <summary>
        /// Signatures of SetFileName and SetImageName, so those methods can re-post themselves to
        /// the UI thread with BeginInvoke when called from another thread.
        /// </summary>
        private delegate void DSetFileName(IFileClient ifc, string filePath, string fileName, long fileSize, string userPIDs, string userNames);
        private delegate void DSetImageName(string downPaths, string localPaths, string imageNames, string imageSizes, string textIndexs, string userPIDs, string userNames);
        #endregion

        #region 控件
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mIFile;
        private System.Windows.Forms.ToolStripMenuItem mIEdit;
        private System.Windows.Forms.ToolStripMenuItem mIAction;
        private System.Windows.Forms.ToolStripMenuItem mIOperation;
        private System.Windows.Forms.ToolStripMenuItem mIHelp;
        private ToolStripExt.ToolStripExt toolStripTop;
        private System.Windows.Forms.ToolStripButton btnVideo;
        private System.Windows.Forms.ToolStripButton btnVoice;
        private System.Windows.Forms.ToolStripButton btnSendFile;
        private System.Windows.Forms.ToolStripButton btnSms;
        private System.Windows.Forms.ToolStripButton btnInvite;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.SplitContainer splitContainerChat;
        /// <summary>
        /// Read-only history pane; rendered messages, sender headers, notices and pictures are all
        /// appended here.
        /// </summary>
        private RichTextBoxExt.RichTextBoxExt txtMsgList;
        /// <summary>
        /// Input pane; its Text, Font, ForeColor and embedded OLE pictures are what the send
        /// methods read.
        /// </summary>
        private RichTextBoxExt.RichTextBoxExt txtMsgSend;
        private ToolStripExt.ToolStripExt toolStripChat;
        private System.Windows.Forms.ToolStripButton btnFaces;
        private System.Windows.Forms.ToolStripButton btnFont;
        private System.Windows.Forms.ToolStripButton btnScreenCut;
        private System.Windows.Forms.ToolStripButton btnSendPicture;
        private LabelExt lblMembers;
        private ButtonExt.ButtonExt btnRecord;
        private ButtonExt.ButtonExt btnSendMsg;
        /// <summary>
        /// Member list rebuilt by InitPersonList; each item's Name is the member ID, which the
        /// double-click handler compares with the user's own ID.
        /// </summary>
        private ListViewExt.ListViewExt lvPersonList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ImageList iLFriend;
        /// <summary>
        /// Holds one TransferFileControl per pending transfer; it is made visible when one is added
        /// and hidden by the ControlRemoved handler once empty.
        /// </summary>
        private System.Windows.Forms.Panel pnlTransfer;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private ButtonExt.ButtonExt btnCancel;
        private System.Windows.Forms.ToolStripMenuItem mISavePicture;
        private System.Windows.Forms.ToolStripSeparator tssSavePicture;
        private System.Windows.Forms.ToolStripMenuItem mICopy;
        private System.Windows.Forms.ToolStripMenuItem mIPaste;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem mIRecord;
        private System.Windows.Forms.ToolStripMenuItem mIUserInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mIClose;
        private System.Windows.Forms.ToolStripMenuItem mIClearList;
        private System.Windows.Forms.ToolStripMenuItem mISendFile;
        private System.Windows.Forms.ToolStripMenuItem mISms;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mIScreenCut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mIInvite;
        private System.Windows.Forms.ToolStripMenuItem mITopMost;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mIShowRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mIEnter;
        private System.Windows.Forms.ToolStripMenuItem mICtrlEnter;
        private System.Windows.Forms.ToolStripMenuItem mIAbout;
        private System.Windows.Forms.FontDialog fontDialog;
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Disposes the container only on an explicit Dispose (disposing true); during finalisation
        /// managed objects are left alone and only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and static layout only; apart from SizeChanged, every handler is
        /// attached later by InitEvents, which walks the menu and toolbar items created here. The
        /// Name strings set here matter, because ToolItemClick and ToolItemCheckStateChanged
        /// dispatch on them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChatForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mIFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mIRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.mIUserInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mIClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mIEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mIClearList = new System.Windows.Forms.ToolStripMenuItem();
            this.mIAction = new System.Windows.Forms.ToolStripMenuItem();
            this.mISendFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mISms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mIScreenCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mIInvite = new System.Windows.Forms.ToolStripMenuItem();
            this.mIOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.mITopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mIShowRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mIEnter = new System.Windows.Forms.ToolStripMenuItem();
            this.mICtrlEnter = new System.Windows.Forms.ToolStripMenuItem();
            this.mIHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mIAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTop = new ToolStripExt.ToolStripExt();
            this.btnVideo = new System.Windows.Forms.ToolStripButton();
            this.btnVoice = new System.Windows.Forms.ToolStripButton();
            this.btnSendFile = new System.Windows.Forms.ToolStripButton();
            this.btnSms = new System.Windows.Forms.ToolStripButton();
            this.btnInvite = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.splitContainerChat = new System.Windows.Forms.SplitContainer();
            this.txtMsgList = new RichTextBoxExt.RichTextBoxExt();
            this.txtMsgSend = new RichTextBoxExt.RichTextBoxExt();
            this.toolStripChat = new ToolStripExt.ToolStripExt();
            this.btnFont = new System.Windows.Forms.ToolStripButton();
            this.btnFaces = new System.Windows.Forms.ToolStripButton();
            this.btnScreenCut = new System.Windows.Forms.ToolStripButton();
            this.btnSendPicture = new System.Windows.Forms.ToolStripButton();
            this.lvPersonList = new ListViewExt.ListViewExt();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.iLFriend = new System.Windows.Forms.ImageList(this.components);
            this.pnlTransfer = new System.Windows.Forms.Panel();
            this.lblMembers = new LabelExt();
            this.btnRecord = new ButtonExt.ButtonExt();
            this.btnSendMsg = new ButtonExt.ButtonExt();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnCancel = new ButtonExt.ButtonExt();
            this.mISavePicture = new System.Windows.Forms.ToolStripMenuItem();
            this.tssSavePicture = new System.Windows.Forms.ToolStripSeparator();
            this.mICopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mIPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuStrip.SuspendLayout();
            this.toolStripTop.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.splitContainerChat.Panel1.SuspendLayout();
            this.splitContainerChat.Panel2.SuspendLayout();
            this.splitContainerChat.SuspendLayout();
            this.toolStripChat.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.AutoSize = false;
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIFile,
            this.mIEdit,
            this.mIAction,
            this.mIOperation,
            this.mIHelp});
            this.menuStrip.Location = new System.Drawing.Point(3, 24);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(0);
            this.menuStrip.Size = new System.Drawing.Size(551, 20);
            this.menuStrip.TabIndex = 0;
            // 
            // mIFile
            // 
            this.mIFile.BackColor = System.Drawing.Color.Transparent;
            this.mIFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIRecord,
            this.mIUserInfo,
            this.toolStripSeparator1,
            this.mIClose});
            this.mIFile.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mIFile.Name = "mIFile";
            this.mIFile.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.mIFile.Size = new System.Drawing.Size(55, 20);
            this.mIFile.Text = "文件(&F)";
            // 
            // mIRecord
            // 
            this.mIRecord.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mIRecord.Name = "mIRecord";
            this.mIRecord.Size = new System.Drawing.Size(172, 22);
            this.mIRecord.Text = "查看消息记录(&H)";
            // 
            // mIUserInfo
            // 
            this.mIUserInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mIUserInfo.Name = "mIUserInfo";
            this.mIUserInfo.Size = new System.Drawing.Size(172, 22);
            this.mIUserInfo.Text = "查看联系人资料(&V)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // mIClose
            // 
            this.mIClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mIClose.Name = "mIClose";
            this.mIClose.Size = new System.Drawing.Size(172, 22);
            this.mIClose.Text = "关闭(&C)";
            // 
            // mIEdit
            // 
            this.mIEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIClearList});
            this.mIEdit.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mIEdit.Name = "mIEdit";
            this.mIEdit.Size = new System.Drawing.Size(59, 20);
            this.mIEdit.Text = "编辑(&E)";
            // 
            // mIClearList
            // 
            this.mIClearList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mIClearList.Name = "mIClearList";
            this.mIClearList.Size = new System.Drawing.Size(112, 22);
            this.mIClearList.Text = "清屏(&L)";
            // 
            // mIAction
            // 
            this.mIAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mISendFile,
            this.mISms,
            this.toolStripSeparator2,
            this.mIScreenCut,
            this.toolStripSeparator3,
            this.mIInvite});
            this.mIAction.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mIAction.Name = "mIAction";
            this.mIAction.Size = new System.Drawing.Size(59, 20);
            this.mIAction.Text = "动作(&A)";
            // 
            // mISendFile
            // 
            this.mISendFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mISendFile.Name = "mISendFile";
            this.mISendFile.Size = new System.Drawing.Size(201, 22);
            this.mISendFile.Text = "发送文件(&F)";
            // 
            // mISms
            // 
            this.mISms.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mISms.Name = "mISms";
            this.mISms.Size = new System.Drawing.Size(201, 22);
            this.mISms.Text = "发送短信(&S)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(198, 6);
            // 
            // mIScreenCut
            // 
            this.mIScreenCut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mIScreenCut.Name = "mIScreenCut";
            this.mIScreenCut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.P)));
            this.mIScreenCut.Size = new System.Drawing.Size(201, 22);
            this.mIScreenCut.Text = "屏幕捕捉(&C)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(198, 6);
            // 
            // mIInvite
            // 
            this.mIInvite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mIInvite.Name = "mIInvite";
            this.mIInvite.Size = new System.Drawing.Size(201, 22);
            this.mIInvite.Text = "添加参与人(&P)";
            // 
            // mIOperation
            // 
            this.mIOperation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mITopMost,
            this.toolStripSeparator4,
            this.mIShowRight,
            this.toolStripSeparator5,
            this.mIEnter,
            this.mICtrlEnter});
            this.mIOperation.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mIOperation.Name = "mIOperation";
            this.mIOperation.Size = new System.Drawing.Size(59, 20);
            this.mIOperation.Text = "选项(&O)";
            // 
            // mITopMost
            // 
            this.mITopMost.CheckOnClick = true;
            this.mITopMost.Name = "mITopMost";
            this.mITopMost.Size = new System.Drawing.Size(184, 22);
            this.mITopMost.Text = "窗口置顶(&T)";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(181, 6);
            // 
            // mIShowRight
            // 
            this.mIShowRight.Checked = true;
            this.mIShowRight.CheckOnClick = true;
            this.mIShowRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mIShowRight.Name = "mIShowRight";
            this.mIShowRight.Size = new System.Drawing.Size(184, 22);
            this.mIShowRight.Text = "侧边栏";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(181, 6);
            // 
            // mIEnter
            // 
            this.mIEnter.CheckOnClick = true;
            this.mIEnter.Name = "mIEnter";
            this.mIEnter.Size = new System.Drawing.Size(184, 22);
            this.mIEnter.Text = "Enter 键发消息";
            // 
            // mICtrlEnter
            // 
            this.mICtrlEnter.Checked = true;
            this.mICtrlEnter.CheckOnClick = true;
            this.mICtrlEnter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mICtrlEnter.Name = "mICtrlEnter";
            this.mICtrlEnter.Size = new System.Drawing.Size(184, 22);
            this.mICtrlEnter.Text = "Ctrl+Enter 键发消息";
            // 
            // mIHelp
            // 
            this.mIHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIAbout});
            this.mIHelp.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mIHelp.Name = "mIHelp";
            this.mIHelp.Size = new System.Drawing.Size(59, 20);
            this.mIHelp.Text = "帮助(&H)";
            // 
            // mIAbout
            // 
            this.mIAbout.Name = "mIAbout";
            this.mIAbout.Size = new System.Drawing.Size(112, 22);
            this.mIAbout.Text = "关于(&A)";
            // 
            // toolStripTop
            // 
            this.toolStripTop.BackColor = System.Drawing.Color.Transparent;
            this.toolStripTop.DefaultImageProvider = this.toolStripTop;
            this.toolStripTop.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTop.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripTop.ImageSize = ToolStripExt.ImageSize.Medium;
            this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnVideo,
            this.btnVoice,
            this.btnSendFile,
            this.btnSms,
            this.btnInvite});
            this.toolStripTop.Location = new System.Drawing.Point(3, 44);
            this.toolStripTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripTop.Name = "toolStripTop";
            this.toolStripTop.Padding = new System.Windows.Forms.Padding(8, 0, 1, 0);
            this.toolStripTop.Size = new System.Drawing.Size(551, 31);
            this.toolStripTop.TabIndex = 4;
            this.toolStripTop.Text = "toolStrip1";
            this.toolStripTop.UseUnknownImageSizeIcon = false;
            // 
            // btnVideo
            // 
            this.btnVideo.Image = ((System.Drawing.Image)(resources.GetObject("btnVideo.Image")));
            this.btnVideo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(63, 28);
            this.btnVideo.Text = "视 频";
            // 
            // btnVoice
            // 
            this.btnVoice.Image = ((System.Drawing.Image)(resources.GetObject("btnVoice.Image")));
            this.btnVoice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVoice.Name = "btnVoice";
            this.btnVoice.Size = new System.Drawing.Size(63, 28);
            this.btnVoice.Text = "语 音";
            // 
            // btnSendFile
            // 
            this.btnSendFile.Image = ((System.Drawing.Image)(resources.GetObject("btnSendFile.Image")));
            this.btnSendFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendFile.Name = "btnSendFile";
            this.btnSendFile.Size = new System.Drawing.Size(99, 28);
            this.btnSendFile.Text = "文 件 传 输";
            // 
            // btnSms
            // 
            this.btnSms.Image = ((System.Drawing.Image)(resources.GetObject("btnSms.Image")));
            this.btnSms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSms.Name = "btnSms";
            this.btnSms.Size = new System.Drawing.Size(63, 28);
            this.btnSms.Text = "短 信";
            // 
            // btnInvite
            // 
            this.btnInvite.Image = ((System.Drawing.Image)(resources.GetObject("btnInvite.Image")));
            this.btnInvite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInvite.Name = "btnInvite";
            this.btnInvite.Size = new System.Drawing.Size(63, 28);
            this.btnInvite.Text = "邀 请";
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(5, 75);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.splitContainerChat);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.lvPersonList);
            this.splitContainer.Panel2.Controls.Add(this.pnlTransfer);
            this.splitContainer.Panel2.Controls.Add(this.lblMembers);
            this.splitContainer.Size = new System.Drawing.Size(547, 348);
            this.splitContainer.SplitterDistance = 422;
            this.splitContainer.TabIndex = 5;
            // 
            // splitContainerChat
            // 
            this.splitContainerChat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerChat.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerChat.Location = new System.Drawing.Point(0, 0);
            this.splitContainerChat.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerChat.Name = "splitContainerChat";
            this.splitContainerChat.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerChat.Panel1
            // 
            this.splitContainerChat.Panel1.Controls.Add(this.txtMsgList);
            this.splitContainerChat.Panel1MinSize = 200;
            // 
            // splitContainerChat.Panel2
            // 
            this.splitContainerChat.Panel2.Controls.Add(this.txtMsgSend);
            this.splitContainerChat.Panel2.Controls.Add(this.toolStripChat);
            this.splitContainerChat.Panel2MinSize = 110;
            this.splitContainerChat.Size = new System.Drawing.Size(422, 348);
            this.splitContainerChat.SplitterDistance = 237;
            this.splitContainerChat.SplitterWidth = 1;
            this.splitContainerChat.TabIndex = 0;
            // 
            // txtMsgList
            // 
            this.txtMsgList.BackColor = System.Drawing.SystemColors.Window;
            this.txtMsgList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMsgList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsgList.HiglightColor = RtfColor.White;
            this.txtMsgList.Location = new System.Drawing.Point(0, 0);
            this.txtMsgList.Name = "txtMsgList";
            this.txtMsgList.ReadOnly = true;
            this.txtMsgList.Size = new System.Drawing.Size(422, 237);
            this.txtMsgList.TabIndex = 0;
            this.txtMsgList.Text = "";
            this.txtMsgList.TextColor = RtfColor.Black;
            // 
            // txtMsgSend
            // 
            this.txtMsgSend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMsgSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsgSend.HiglightColor = RtfColor.White;
            this.txtMsgSend.Location = new System.Drawing.Point(0, 22);
            this.txtMsgSend.Name = "txtMsgSend";
            this.txtMsgSend.Size = new System.Drawing.Size(422, 88);
            this.txtMsgSend.TabIndex = 0;
            this.txtMsgSend.Text = "";
            this.txtMsgSend.TextColor = RtfColor.Black;
            // 
            // toolStripChat
            // 
            this.toolStripChat.AutoSize = false;
            this.toolStripChat.BackColor = System.Drawing.Color.Transparent;
            this.toolStripChat.DefaultImageProvider = this.toolStripChat;
            this.toolStripChat.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripChat.ImageSize = ToolStripExt.ImageSize.Small;
            this.toolStripChat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFont,
            this.btnFaces,
            this.btnScreenCut,
            this.btnSendPicture});
            this.toolStripChat.Location = new System.Drawing.Point(0, 0);
            this.toolStripChat.Name = "toolStripChat";
            this.toolStripChat.Padding = new System.Windows.Forms.Padding(15, 0, 1, 0);
            this.toolStripChat.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripChat.Size = new System.Drawing.Size(422, 22);
            this.toolStripChat.TabIndex = 1;
            this.toolStripChat.Text = "toolStrip1";
            this.toolStripChat.UseUnknownImageSizeIcon = false;
            // 
            // btnFont
            // 
            this.btnFont.Image = ((System.Drawing.Image)(resources.GetObject("btnFont.Image")));
            this.btnFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(49, 19);
            this.btnFont.Text = "字体";
            // 
            // btnFaces
            // 
            this.btnFaces.Image = ((System.Drawing.Image)(resources.GetObject("btnFaces.Image")));
            this.btnFaces.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFaces.Name = "btnFaces";
            this.btnFaces.Size = new System.Drawing.Size(49, 19);
            this.btnFaces.Text = "表情";
            // 
            // btnScreenCut
            // 
            this.btnScreenCut.Image = ((System.Drawing.Image)(resources.GetObject("btnScreenCut.Image")));
            this.btnScreenCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScreenCut.Name = "btnScreenCut";
            this.btnScreenCut.Size = new System.Drawing.Size(49, 19);
            this.btnScreenCut.Text = "截屏";
            // 
            // btnSendPicture
            // 
            this.btnSendPicture.Image = ((System.Drawing.Image)(resources.GetObject("btnSendPicture.Image")));
            this.btnSendPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendPicture.Name = "btnSendPicture";
            this.btnSendPicture.Size = new System.Drawing.Size(49, 19);
            this.btnSendPicture.Text = "图片";
            // 
            // lvPersonList
            // 
            this.lvPersonList.AllowDrop = true;
            this.lvPersonList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvPersonList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvPersonList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPersonList.FullRowSelect = true;
            this.lvPersonList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvPersonList.Location = new System.Drawing.Point(0, 27);
            this.lvPersonList.Margin = new System.Windows.Forms.Padding(0);
            this.lvPersonList.Name = "lvPersonList";
            this.lvPersonList.OwnerDraw = true;
            this.lvPersonList.RowBackColor2 = System.Drawing.Color.White;
            this.lvPersonList.SelectedColor = System.Drawing.SystemColors.Menu;
            this.lvPersonList.Size = new System.Drawing.Size(121, 168);
            this.lvPersonList.SmallImageList = this.iLFriend;
            this.lvPersonList.TabIndex = 1;
            this.lvPersonList.UseCompatibleStateImageBehavior = false;
            this.lvPersonList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 100;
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
            // pnlTransfer
            // 
            this.pnlTransfer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTransfer.Location = new System.Drawing.Point(0, 195);
            this.pnlTransfer.Name = "pnlTransfer";
            this.pnlTransfer.Size = new System.Drawing.Size(121, 153);
            this.pnlTransfer.TabIndex = 2;
            this.pnlTransfer.Visible = false;
            // 
            // lblMembers
            // 
            this.lblMembers.BackColor = System.Drawing.SystemColors.Control;
            this.lblMembers.BorderColor = System.Drawing.Color.Red;
            this.lblMembers.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMembers.Location = new System.Drawing.Point(0, 0);
            this.lblMembers.Margin = new System.Windows.Forms.Padding(0);
            this.lblMembers.Name = "lblMembers";
            this.lblMembers.Size = new System.Drawing.Size(121, 27);
            this.lblMembers.TabIndex = 0;
            this.lblMembers.Text = "会话人员";
            this.lblMembers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRecord
            // 
            this.btnRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecord.Location = new System.Drawing.Point(5, 426);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(75, 23);
            this.btnRecord.TabIndex = 6;
            this.btnRecord.Text = "聊天记录(&R)";
            this.btnRecord.UseVisualStyleBackColor = true;
            // 
            // btnSendMsg
            // 
            this.btnSendMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendMsg.Location = new System.Drawing.Point(372, 426);
            this.btnSendMsg.Name = "btnSendMsg";
            this.btnSendMsg.Size = new System.Drawing.Size(55, 23);
            this.btnSendMsg.TabIndex = 7;
            this.btnSendMsg.Text = "发送(&S)";
            this.btnSendMsg.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "所有文件 (*.*)|*.*";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(311, 426);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "关闭(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // mISavePicture
            // 
            this.mISavePicture.Name = "mISavePicture";
            this.mISavePicture.Size = new System.Drawing.Size(118, 22);
            this.mISavePicture.Text = "收藏图片";
            // 
            // tssSavePicture
            // 
            this.tssSavePicture.Name = "tssSavePicture";
            this.tssSavePicture.Size = new System.Drawing.Size(115, 6);
            // 
            // mICopy
            // 
            this.mICopy.Name = "mICopy";
            this.mICopy.Size = new System.Drawing.Size(118, 22);
            this.mICopy.Text = "复制";
            // 
            // mIPaste
            // 
            this.mIPaste.Name = "mIPaste";
            this.mIPaste.Size = new System.Drawing.Size(118, 22);
            this.mIPaste.Text = "粘贴";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mISavePicture,
            this.tssSavePicture,
            this.mICopy,
            this.mIPaste});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(119, 76);
            // 
            // frmChatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 459);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSendMsg);
            this.Controls.Add(this.btnRecord);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStripTop);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(557, 459);
            this.Name = "frmChatForm";
            this.SizeChanged += new System.EventHandler(this.frmChatForm_SizeChanged);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStripTop.ResumeLayout(false);
            this.toolStripTop.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.splitContainerChat.Panel1.ResumeLayout(false);
            this.splitContainerChat.Panel2.ResumeLayout(false);
            this.splitContainerChat.ResumeLayout(false);
            this.toolStripChat.ResumeLayout(false);
            this.toolStripChat.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// Order matters: InitStyle and InitEvents touch controls that InitializeComponent creates,
        /// and InitEvents must run before Load fires so Form_Load is hooked.
        /// </summary>
        public frmChatForm()
		{
			InitializeComponent();
            InitStyle();
            InitEvents();

            // Lets files and pictures be dropped on the input box; the DragEnter and DragDrop
            // handlers were attached in InitEvents.
            txtMsgSend.AllowDrop = true;
        }

        /// <summary>
        /// Uses the caller's list instance as the member map instead of copying it, so members
        /// added later through Invite or a drop also appear in the caller's list. The members are
        /// shown when Load runs InitPersonList.
        /// </summary>
        public frmChatForm(SortedList<string, IFriendItem> ChatList):this()
		{
            _chatfriendlist = ChatList;
		}
        #endregion

        #region 属性

        //发送键
        private Keys SendKeys
        {
            get
            {
                // Reads the stored send key and syncs the two menu checks as a side effect. Only
                // the stored text "13", the integer value of Keys.Return, selects plain Enter; any
                // other value, including "131072,13" or a missing setting, selects Ctrl+Enter.
                // Because InitEvents has already run, setting mIEnter.Checked here fires its
                // CheckStateChanged handler, which writes the same setting again.
                string value = AppSettings.GetValue("SendKeys");
                if (value == ((int)Keys.Return).ToString())
                {
                    this.mIEnter.Checked = true;
                    this.mICtrlEnter.Checked = false;

                    return Keys.Return;
                }
                else
                {
                    this.mIEnter.Checked = false;
                    this.mICtrlEnter.Checked = true;

                    return Keys.Control | Keys.Return;
                }
            }
        }

        //当前消息字体
        public Font Font
        {
            // Hides Form.Font and returns the input box font, so the this.Font passed when echoing
            // sent text is the font it was typed in.
            get { return this.txtMsgSend.Font; }
        }

        //当前消息颜色
        public Color ForeColor
        {
            // Likewise returns the input box colour rather than the form's own.
            get { return this.txtMsgSend.ForeColor; }
        }

        //截图光标
        private Cursor CaptureCursor
        {
            get
            {
                // Loads the file named by the CaptureCursor attribute of the chatform theme node.
                // A failed load gives a zero handle, which makes the Cursor constructor throw, so
                // the catch falls back to the default cursor; a missing node or attribute ends the
                // same way.
                try
                {                    
                    XmlNode node = ReadThemeConfig("chatform");
                    string attribute = ReadAttribute("CaptureCursor", node);
                    IntPtr cPtr = LoadCursorFromFile(ImagePath + attribute);
                    return new Cursor(cPtr);
                }
                catch
                {
                    return System.Windows.Forms.Cursors.Default;
                }
            }
        }

        //聊天对象简略信息
        public SortedList<string, IFriendItem> ChatCollection
        {
            get
            {
                return this._chatfriendlist;
            }
            // Merges members into the map instead of replacing it: null is ignored, keys already
            // present are skipped, and each new member is also appended to the list view. Unlike
            // InitPersonList it neither moves online members above offline ones nor updates the
            // title.
            set
            {
                if (value == null)
                    return;

                for (int i = 0; i < value.Count; i++)
                {
                    string key = value.Keys[i];

                    if (this._chatfriendlist.ContainsKey(key))
                    {
                        continue;
                    }

                    this._chatfriendlist.Add(key, value[key]);

                    // Copies the fields into a new list item, so the list view entry and the map
                    // entry are separate objects.
                    ListFriendItem friend = new ListFriendItem();
                    friend.Name = key;
                    friend.FriendID = key;
                    friend.FriendName = value[key].FriendName;
                    friend.FriendSex = value[key].FriendSex;
                    friend.UserPhone = value[key].UserPhone;
                    friend.UserMobile = value[key].UserMobile;
                    friend.UserPosition = value[key].UserPosition;
                    friend.UserDepartment = value[key].UserDepartment;
                    friend.Online = value[key].Online;

                    this.lvPersonList.Items.Add(friend);
                }
            }
        }

        //聊天对象ID
        private string ChatPids
        {
            get
            {
                // Two members means a one-to-one chat, so the key that is not the user is
                // returned. With more members every key, the user's own included, is joined with
                // commas, e.g. keys 1, 2, 3 give "1,2,3". Fewer than two members gives null.
                if (this._chatfriendlist.Count == 2)
                {
                    if (this._chatfriendlist.Keys[0] == LoginHelper.UserPid)
                        return this._chatfriendlist.Keys[1];
                    else
                        return this._chatfriendlist.Keys[0];
                }
                else if (this._chatfriendlist.Count > 2)
                {
                    string Pids = "";
                    for (int i = 0; i < this._chatfriendlist.Count; i++)
                    {
                        Pids += this._chatfriendlist.Keys[i];

                        if (i != this._chatfriendlist.Count - 1)
                            Pids += ",";
                    }

                    return Pids;

                }
                else
                    return null;
            }
        }                
        #endregion        

        #region 注册事件
        private void MyEvents()
        {
        }
        #endregion

        #region 定义事件
        /// <summary>
        /// Attaches every handler. Menu items are wired by walking one level of drop-down items:
        /// items with CheckOnClick report check changes to ToolItemCheckStateChanged, the rest
        /// report clicks to ToolItemClick by Name, and separators fall out through the type test.
        /// Buttons on both toolbars also route by Name, so a renamed control no longer reaches its
        /// case.
        /// </summary>
        private void InitEvents()
        {
            this.Load += (object sender, EventArgs e) =>
            {
                Form_Load();
            };

            this.Activated += (object sender, EventArgs e) =>
            {
              
            };
            this.FormClosing += (object sender, FormClosingEventArgs e) =>
            {
                Form_Closing();
            };


            foreach (ToolStripItem MainItem in this.menuStrip.Items)
            {
                if (!(MainItem is ToolStripMenuItem))
                    continue;

                foreach (ToolStripItem SubItem in ((ToolStripMenuItem)MainItem).DropDownItems)
                {
                    if (!(SubItem is ToolStripMenuItem))
                        continue;

                    ToolStripMenuItem SubMenuItem = (ToolStripMenuItem)SubItem;
                    // CheckOnClick items flip their own check before CheckStateChanged fires, so
                    // the handler reads the new state from Checked.
                    if (!SubMenuItem.CheckOnClick)
                    {
                        SubMenuItem.Click += (object sender, EventArgs e) =>
                        {
                            ToolItemClick(((ToolStripItem)sender).Name);
                        };
                    }
                    else
                    {
                        SubMenuItem.CheckStateChanged += (object sender, EventArgs e) =>
                        {
                            ToolItemCheckStateChanged(sender as ToolStripMenuItem);
                        };
                    }
                }
            }
            // Re-evaluates enabled menu entries each time the menu opens, since membership can
            // change while the form is open.
            this.menuStrip.MenuActivate += (object sender, EventArgs e) =>
            {
                menuStrip_MenuActivate();
            };

            foreach (ToolStripItem Item in this.toolStripTop.Items)
            {
                if (Item is ToolStripButton)
                {
                    Item.Click += (object sender, EventArgs e) =>
                        {
                            ToolItemClick(((ToolStripButton)sender).Name);
                        };
                }
            }

            foreach (ToolStripItem Item in this.toolStripChat.Items)
            {
                if (Item is ToolStripButton)
                {
                    Item.Click += (object sender, EventArgs e) =>
                    {
                        ToolItemClick(((ToolStripButton)sender).Name);
                    };
                }
            }

            // Hides the transfer panel once its last control is removed, returning the space to
            // the member list; SendFile and ShowTransferControl show it again.
            this.pnlTransfer.ControlRemoved += (object sender, ControlEventArgs e) =>
            {
                if (this.pnlTransfer.Controls.Count == 0)
                {
                    this.pnlTransfer.Visible = false;
                }
            };

            this.btnRecord.Click += (object sender, EventArgs e) =>
                {
                    LoadMsgRecord();

                };

            this.btnSendMsg.Click += (object sender, EventArgs e) =>
                {
                    SendMsg();
                };

            this.btnCancel.Click += (object sender, EventArgs e) =>
                {
                    Close();
                };

            // Double-clicking a member opens a separate one-to-one chat with them, under the
            // conditions checked in ChatItemDoubleClick.
            this.lvPersonList.MouseDoubleClick += (object sender, MouseEventArgs e) =>
                {
                    ChatItemDoubleClick(e);
                };

            // Contacts dragged onto the member list are checked here for a TreeViewItem payload
            // and added on drop.
            this.lvPersonList.DragEnter += (object sender, DragEventArgs e) =>
            {
                Struct_DragEnter(e);
            };


            this.lvPersonList.DragDrop += (object sender, DragEventArgs e) =>
            {
                Struct_DragDrop(e);
            };

            // Files dropped on the input box become inline pictures or file transfers, decided in
            // txtMsgSend_DragDrop.
            this.txtMsgSend.DragEnter += (object sender, DragEventArgs e) =>
            {
                txtMsgSend_DragEnter(sender, e);
            };

            this.txtMsgSend.DragDrop += (object sender, DragEventArgs e) =>
            {
                txtMsgSend_DragDrop(sender, e);
            };
        }
        #endregion

        #region 事件
        //窗体大小发生改变时
        private void frmChatForm_SizeChanged(object sender, EventArgs e)
        {
            // Skipped while minimised; after a restore or resize the history pane is scrolled to
            // its caret so the latest text stays in view.
            if (WindowState != FormWindowState.Minimized)
            {
                this.txtMsgList.ScrollToCaret();
            }
        }

        /// <summary>
        /// 初始化，窗体加载事件
        /// </summary>
        private void Form_Load()
        {
            //键盘发送有效
            this._sendkeys = SendKeys;
            //设置当前聊天人员列表
            InitPersonList(this._chatfriendlist);

            // Defaults used when the user list holds no saved settings for this user: a 10-point
            // font with no styles, and colour -1, which marks no stored colour. SetMsgFont writes
            // the attributes read below.
            string sFontName = "宋体";
            bool bItalic = false;
            bool bBold = false;
            bool bUnderline = false;
            bool bStrikeout = false;
            float fFontSize = 10.0f;
            int nFontColor = -1;
            
            // Searches the application-wide user list for the User element whose UserPID attribute
            // equals the logged-in user; the first match wins, and the helper is disposed before
            // the node's attributes are read.
            string path = FilePlus.ApplicationPath() + frmLogin.USERLIST;
            XmlHelper xml = new XmlHelper(path, "UserList");
            XmlNodeList nodeList = xml.GetNodeList("User");
            XmlNode resultNode = null;
            foreach (XmlNode node in nodeList)
            {
                if (node.Attributes["UserPID"].Value == LoginHelper.UserPid)
                {
                    resultNode = node;
                    break;
                }
            }
            xml.Dispose();

            // Each attribute is optional and overrides its default only when present; a present
            // but malformed value makes bool.Parse, float.Parse or int.Parse throw out of the Load
            // handler.
            if (resultNode != null)
            {
                if (resultNode.Attributes["FamilyName"] != null)
                    sFontName = resultNode.Attributes["FamilyName"].Value;
                if (resultNode.Attributes["Italic"] != null)
                    bItalic = bool.Parse(resultNode.Attributes["Italic"].Value);
                if (resultNode.Attributes["Bold"] != null)
                    bBold = bool.Parse(resultNode.Attributes["Bold"].Value);
                if (resultNode.Attributes["Underline"] != null)
                    bUnderline = bool.Parse(resultNode.Attributes["Underline"].Value);
                if (resultNode.Attributes["Strikeout"] != null)
                    bStrikeout = bool.Parse(resultNode.Attributes["Strikeout"].Value);
                if (resultNode.Attributes["Size"] != null)
                    fFontSize = float.Parse(resultNode.Attributes["Size"].Value);
                if (resultNode.Attributes["Color"] != null)
                    nFontColor = int.Parse(resultNode.Attributes["Color"].Value);
            }

            Font font = FontHelper.GetFont(sFontName, bItalic, bBold, bUnderline, bStrikeout, fFontSize);
            // With no stored colour the default depends on the user's sex value: "0" picks 255 and
            // anything else 0, both turned into a Color by ColorHelper.RGB.
            if (nFontColor < 0)
                nFontColor = LoginHelper.UserSex == "0" ? 255 : 0;
            Color color = new ColorHelper().RGB(nFontColor);
            this.txtMsgSend.Font = font;
            this.txtMsgSend.ForeColor = color;

            // The dialog is created here and preset to the loaded font and colour, so SetMsgFont
            // opens on the current choice; ShowColor lets the colour be picked in the same dialog.
            this.fontDialog = new FontDialog();
            this.fontDialog.ShowColor = true;
            this.fontDialog.Font = font;
            this.fontDialog.Color = color;

            // Fires every 30 seconds (30 * 1000 ms) to refresh members' online state; passing
            // components ties the timer's disposal to the form.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer(this.components);
            timer.Enabled = true;
            timer.Interval = 30 * 1000;
            timer.Tick += new EventHandler(timer_Tick);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Re-reads the per-user XML file on every tick. Setting XmlResolver to null keeps the
            // load from resolving external DTDs or entities.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            string xmlPath = LoginHelper.UserPath + frmMain.USERXML;
            xmlDoc.Load(xmlPath);
            XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("UserPID");

            for (int i = 0; i < this._chatfriendlist.Count; i++)
            {
                string pid = this._chatfriendlist.Keys[i];

                foreach (XmlNode node in xmlNodeList)
                {
                    if (node.InnerText == pid)
                    {
                        // The online flag is taken by position: the eleventh following sibling of
                        // the matching UserPID element, parsed with bool.Parse. The element order
                        // in the file must stay fixed for this to hit the right node; a member
                        // with no matching UserPID keeps its previous state.
                        XmlNode onlineNode = node.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling;

                        this._chatfriendlist[pid].Online = bool.Parse(onlineNode.InnerText);
                        break;
                    }
                }
            }

            xmlDoc = null;

            // Rebuilding moves members whose state changed into the right group and recomputes the
            // window title.
            this.InitPersonList(this._chatfriendlist);
        }

        /// <summary>
        /// 关闭窗体时的消息，窗体准备关闭事件
        /// </summary>
        private void Form_Closing()
        {
        }

        //初始化聊天人员列表
        private void InitPersonList(SortedList<string, IFriendItem> ChatList)
        {
            // Rebuilds the list from scratch: online members are added first in key order, offline
            // ones are collected and appended after them, so each group keeps the SortedList
            // order.
            this.lvPersonList.Items.Clear();

            SortedList<string, IFriendItem> OffLine = new SortedList<string, IFriendItem>();
            string singleName = "";
            for (int i = 0; i < ChatList.Count; i++)
            {
                ListFriendItem friend = new ListFriendItem();
                string name = ChatList.Keys[i];
                friend.Name = name;
                friend.FriendID = name;
                friend.FriendName = ChatList[name].FriendName;
                friend.FriendSex = ChatList[name].FriendSex;
                friend.UserPhone = ChatList[name].UserPhone;
                friend.UserMobile = ChatList[name].UserMobile;
                friend.UserPosition = ChatList[name].UserPosition;
                friend.UserDepartment = ChatList[name].UserDepartment;
                friend.Online = ChatList[name].Online;

                if (!friend.Online)
                {
                    OffLine.Add(name, friend);
                    
                }
                else
                {
                    this.lvPersonList.Items.Add(friend);
                }

                // Title choice: only the first two entries can set singleName, and only when they
                // are not the user; any third entry clears it. Example: keys [own ID, 1002] give
                // the name of member 1002 and the one-to-one title; three or more keys end with an
                // empty name and the multi-person title.
                if (i <= 1)
                {
                    if (name != LoginHelper.UserPid)
                        singleName = friend.FriendName;
                }
                else
                {
                    singleName = "";
                }
            }

            for (int i = 0; i < OffLine.Count; i++)
            {
                this.lvPersonList.Items.Add(OffLine.Values[i] as ListFriendItem);
            }

            if (singleName == string.Empty)            
                this.Text = "多人会话";            
            else
                this.Text = "与 "+singleName+" 交谈中";
        }

        /// <summary>
        /// Dispatches a menu or toolbar action by control name; a menu item and a toolbar button
        /// for the same action share a case. Any exception from an action, such as the
        /// duplicate-file or picture-limit checks, is caught here and shown in a message box. Names
        /// with no case, such as btnVideo or mIAbout, do nothing.
        /// </summary>
        private void ToolItemClick(string buttonName)
        {
            try
            {
                switch (buttonName)
                {
                    case "btnVideo":
                        break;
                    case "btnVoice":
                        // Shakes the window: 40 rounds each move it by a random offset of -4 to 3
                        // pixels per axis (Next(8) - 4) and back, sleeping 10 ms twice, so the UI
                        // thread is blocked for about 800 ms.
                        Random ran = new Random((int)DateTime.Now.Ticks);
                        Point formLocation = this.Location;
                        for (int i = 0; i < 40; i++)
                        {
                            this.Location = new Point(formLocation.X + ran.Next(8) - 4, formLocation.Y + ran.Next(8) - 4);
                            System.Threading.Thread.Sleep(10);
                            this.Location = formLocation;
                            System.Threading.Thread.Sleep(10);

                        }
                        break;
                    case "mISendFile":
                    case "btnSendFile":
                        SendFile();
                        break;
                    case "mISms":
                    case "btnSms":
                        SendSms();
                        break;
                    case "mIInvite":
                    case "btnInvite":
                        Invite();
                        break;
                    case "btnFont":
                        SetMsgFont();
                        break;
                    case "btnFaces":
                        FaceSelect();
                        break;
                    case "mIScreenCut":
                    case "btnScreenCut":
                        CaptureImage();
                        break;
                    case "btnSendPicture":
                        LocalImageSelect();
                        break;
                    case "mIRecord":
                        // Opens the record manager for ChatPids: the other member in a two-person
                        // chat, or the comma list of all members.
                        new frmRecordManager(ChatPids).Show();
                        break;
                    case "mIUserInfo":
                        // Shows details of whichever of the first two keys is not the user;
                        // menuStrip_MenuActivate enables this item only when there are exactly two
                        // members.
                        frmPersonDetail detail = new frmPersonDetail();
                        if (this._chatfriendlist.Keys[0] == LoginHelper.UserPid)
                        {
                            detail.UserPID = this._chatfriendlist.Keys[1];
                        }
                        else
                        {
                            detail.UserPID = this._chatfriendlist.Keys[0];
                        }
                        detail.ShowDialog();
                        break;
                    case "mIClose":
                        Close();
                        break;
                    case "mIClearList":
                        this.txtMsgList.Clear();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles the checkable menu items. mIEnter and mICtrlEnter act as a pair: checking one
        /// unchecks the other, saves the choice and updates _sendkeys at once. Unchecking either
        /// directly does nothing else, so both can end up unchecked while the previous send key
        /// stays in force.
        /// </summary>
        private void ToolItemCheckStateChanged(ToolStripMenuItem MenuItem)
        {
            string name = MenuItem.Name;

            switch (name)
            {
                case "mITopMost":
                    this.TopMost = MenuItem.Checked;
                    break;
                case "mIShowRight":
                    // Collapsing Panel2 hides the member list and transfer panel and lets the chat
                    // panes take the full width.
                    this.splitContainer.Panel2Collapsed = !MenuItem.Checked;
                    break;
                case "mIEnter":
                    if (MenuItem.Checked)
                    {
                        this.mICtrlEnter.Checked = false;
                        AppSettings.SetValue("SendKeys", ((int)Keys.Return).ToString());
                        this._sendkeys = Keys.Return;
                    }
                    break;
                case "mICtrlEnter":
                    if (MenuItem.Checked)
                    {
                        this.mIEnter.Checked = false;
                        // Any stored text other than "13" is read back by the SendKeys getter as
                        // Ctrl+Enter; 131072 is the integer value of Keys.Control and 13 that of
                        // Keys.Return.
                        AppSettings.SetValue("SendKeys", "131072,13");
                        this._sendkeys = Keys.Control | Keys.Return;
                    }
                    break;
            }
        }

        private void menuStrip_MenuActivate()
        {
            // Contact details need exactly one other person, so the item is enabled only with
            // exactly two members.
            if (this._chatfriendlist.Count == 2)
                this.mIUserInfo.Enabled = true;
            else
                this.mIUserInfo.Enabled = false;
        }

        /// <summary>
        /// Opens a one-to-one chat with the member under the cursor. It returns without action for
        /// a non-left button, when the tray reports offline, when the list has exactly two entries,
        /// on empty space, or on the user's own entry.
        /// </summary>
        private void ChatItemDoubleClick(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (!frmMain.AppTray.Online)
                return;
            if (this.lvPersonList.Items.Count == 2)
                return;

            ListViewItem item = this.lvPersonList.GetItemAt(e.X, e.Y);
            if (item == null)
                return;
            if (item.Name == LoginHelper.UserPid)
                return;

            ListFriendItem friend = item as ListFriendItem;
            SortedList<string, IFriendItem> chatlist = new SortedList<string, IFriendItem>();
            chatlist.Add(friend.FriendID, friend);

            // The user's own item is taken from the open main form so the new chat map holds the
            // usual pair of keys; without a main form the map holds only the clicked member.
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmMain)
                {
                    IFriendItem own = (f as frmMain).Own;
                    chatlist.Add(own.FriendID, own);
                }
            }

            frmChatForm ChatForm = new frmChatForm(chatlist);
            // A timestamp down to ten-thousandths of a second becomes the form name, which every
            // outgoing message from that window carries as ChatForm.
            ChatForm.Name = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            // Slides the new window in from below instead of a plain Show.
            ChatForm.ShowPopup();
        }

        #endregion

        #region 发送文件

        /// <summary>
        /// 选择文件
        /// </summary>
        private void SendFile()
        {
            // Picks a file and starts its transfer. A path that already has a transfer control in
            // the panel throws, which ToolItemClick shows as a message box.
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (this.pnlTransfer.Controls.Count != 0)
                {
                    // The foreach casts every panel child to TransferFileControl, so only such
                    // controls may be added to pnlTransfer.
                    foreach (TransferFileControl control in this.pnlTransfer.Controls)
                    {
                        if (this.openFileDialog.FileName == control.FilePath)
                        {
                            throw new Exception("请不要重复发送相同的文件");
                        }
                    }
                }

                DSendFile send = new DSendFile(SendFile);

                // DynamicInvoke calls SendFile(string) synchronously on the UI thread.
                send.DynamicInvoke(new object[] { openFileDialog.FileName });
            }
        }

        /// <summary>
        /// 发送文件，文件上传至文件服务器
        /// </summary>
        /// <param name="path"></param>
        private void SendFile(string path)
        {
            this.pnlTransfer.Visible = true;

            //状态控件显示
            string fileName = FileUtil.FileName(path);
            long fileSize = FileUtil.FileSize(path);
            // ExtractAssociatedIcon takes the shell icon for the file's type and throws when the
            // path does not exist.
            Image fileIcon = Icon.ExtractAssociatedIcon(path).ToBitmap();
            // Creates a sending transfer control configured with the upload server, the local path
            // and the server folder to save into. It reports completion through LinkLabelClick,
            // which hands the path captured here to transferSubmitClick, and cancellation through
            // CancelClick.
            TransferFileControl transferFileControl = new TransferFileControl(true);
            transferFileControl.Width = this.pnlTransfer.Width;
            transferFileControl.SendOrReceive = true;
            transferFileControl.Image = fileIcon;
            transferFileControl.FileName = fileName;
            transferFileControl.Comment = LoginHelper.UserName;
            transferFileControl.FileSize = fileSize;
            transferFileControl.Host = LoginHelper.FileServer;
            transferFileControl.Port = LoginHelper.FileUploadPort;
            transferFileControl.FilePath = path;
            transferFileControl.SaveFile = @"Soldetia\ChatMessageAttach\";
            this.pnlTransfer.Controls.Add(transferFileControl);
            transferFileControl.Dock = DockStyle.Top;
            transferFileControl.BringToFront();
            transferFileControl.LinkLabelClick += (object sender, LabelClickEventArgs e) =>
                {
                    transferSubmitClick(e, path);
                };
            transferFileControl.CancelClick += new CancelClickEventHandler(transferFileControl_CancelClick);
        }

        /// <summary>
        /// Called when a transfer control finishes. For a receive it only writes a notice line; for
        /// a send it builds the member ID and name lists and passes the file client to SetFileName,
        /// which checks the result and notifies the members.
        /// </summary>
        private void transferSubmitClick(LabelClickEventArgs e, string filePath)
        {            
            if (!e.SendReceive)
            {
                string msg = string.Format("你已成功接收文件 {0} 。", e.FileName);
                // Notices use a fixed 9-point font in grey so they stand apart from chat text.
                this.AppendMsgToList(msg, new Font("宋体", 9), Color.FromArgb(111, 111, 111));
            }
            else
            {
                string UserPIDs = "";
                string UserNames = "";

                GetCollectionString(ref UserPIDs, ref UserNames);

                SetFileName(e.FileClient,filePath,
                        e.FileName, e.FileSize, UserPIDs, UserNames);
            }
        }

        private void SetFileName(IFileClient ifc, string filePath, string fileName, long fileSize, string userPIDs, string userNames)
        {
            // The completion event may arrive on a worker thread; BeginInvoke re-posts the same
            // call to the UI thread and returns at once, and that second pass runs the else
            // branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DSetFileName(SetFileName), new object[] { ifc, filePath, fileName, fileSize, userPIDs, userNames });
            }
            else
            {
                // ERRORCODE from the file client means the upload failed, so only a failure notice
                // is written and no message is sent. Otherwise DataPath is passed on as the server
                // path receivers download from.
                if (ifc.DataCode == SynchronousSocket.ERRORCODE)
                {
                    this.AppendMsgToList("传输文件失败！", new Font("宋体", 9), Color.FromArgb(111, 111, 111));
                }
                else
                {
                    //显示消息到消息列表
                    string msg = string.Format("你已成功发送文件 {0} 。", fileName);
                    this.AppendMsgToList(msg, new Font("宋体", 9), Color.FromArgb(111, 111, 111));
                    //发送消息
                    this.SendFileMsg(ifc.DataPath, filePath, fileName, fileSize, userPIDs, userNames);
                }
            }            
        }

        /// <summary>
        /// Announces an uploaded file to every member except the user, reusing one message object
        /// and changing only Receiver per send. If a send throws, a bubble reports being offline
        /// and the method returns without saving the local record, even when some members were
        /// already reached.
        /// </summary>
        private void SendFileMsg(string pathInserver, string localPath, string fileName, long fileSize, string userpids, string usernames)
        {
            IMsgContent reply = new MsgContent();
            reply.MessageMark = MsgMarkDefine.RECEIVEFILE;
            reply.Sender = LoginHelper.UserPid;
            reply.SenderName = LoginHelper.UserName;
            reply.Level = 0;
            reply.HasAttach = 1;
            reply.MemberIdCollection = userpids;
            reply.MemberNameCollection = usernames;
            reply.AttachFile = pathInserver;
            reply.FileNameOnly = fileName;
            reply.AttachSize = fileSize.ToString();
            reply.ChatForm = this.Name;

            for (int i = 0; i < this._chatfriendlist.Count; i++)
            {
                if (this._chatfriendlist.Keys[i] == LoginHelper.UserPid)
                {
                    continue;
                }

                reply.Receiver = this._chatfriendlist.Keys[i];
                reply.Msg = "";

                try
                {
                    reply.SendMessage(LoginHelper.MessageServer, LoginHelper.MessagePort);
                }
                catch
                {
                    this.ShowRegionTip("您已经离线，无法发送消息。", this.btnSendMsg);

                    return;
                }
            }

            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // One-to-one chats are saved under the other member's ID and name; group chats under
            // the full comma lists with the group flag true. Type "1" marks a file record, storing
            // the local path instead of text, with fixed default font values.
            if (this._chatfriendlist.Count == 2)
            {
                string _to = "";
                string _toName = "";
                if (this._chatfriendlist.Keys[0] == LoginHelper.UserPid)
                    _to = this._chatfriendlist.Keys[1];
                else
                    _to = this._chatfriendlist.Keys[0];

                _toName = this._chatfriendlist[_to].FriendName;

                new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                    .SaveSendMessage(_to, _toName, "1", time, "", localPath, false,
                    "宋体", "False", "False", "False", "False", "10.0", "0");
            }
            else
            {
                new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                .SaveSendMessage(userpids, usernames, "1", time, "", localPath, true,
                "宋体", "False", "False", "False", "False", "10.0", "0");
            }
        }

        /// <summary>
        /// 取消接收事件
        /// </summary>
        /// <param name="ifc"></param>
        private void transferFileControl_CancelClick(object sender, CancelClickEventArgs e)
        {            
            // Writes a cancel notice; SendOrReceive picks the sent-file or received-file wording.
            string msg = "";
            if (e.SendOrReceive)
                msg = string.Format("你已取消发送文件 {0} 。", e.FileName);
            else
                msg = string.Format("你已取消接收文件 {0} 。", e.FileName);

            this.AppendMsgToList(msg, new Font("宋体", 9), Color.FromArgb(111, 111, 111));
        }
        #endregion

        #region 邀请其他人
        /// <summary>
        /// 邀请人员
        /// </summary>
        private void Invite()
        {
            // Opens the chooser preloaded with the current member map. After OK, members not
            // already in the map are added, existing keys are skipped, and the list is rebuilt so
            // grouping and title are recomputed.
            frmUserChoose choose = new frmUserChoose();
            choose.SelectedList = this._chatfriendlist;
            if (choose.ShowDialog() == DialogResult.OK)
            {
                SortedList<string, IFriendItem> SelectedList = choose.SelectedList;
                SortedList<string, IFriendItem> AddedList = new SortedList<string, IFriendItem>();

                for (int i = 0; i < SelectedList.Count; i++)
                {
                    string pid = SelectedList.Keys[i];
                    ListFriendItem friend = SelectedList[pid] as ListFriendItem;

                    if (this._chatfriendlist.ContainsKey(pid))
                    {
                        continue;
                    }

                    this._chatfriendlist.Add(pid, friend);
                }

                this.InitPersonList(this._chatfriendlist);
            }
        }
        #endregion

        #region 菜单工具栏

        //设置消息发送字体
        private void SetMsgFont()
        {
            // Applies the chosen font and colour to the input box, then replaces this user's saved
            // settings: the old User element is removed and a new one inserted with the attribute
            // names Form_Load reads back, so the choice lasts across sessions.
            if (this.fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                Font setFont = this.fontDialog.Font;
                Color setColor = this.fontDialog.Color;
                this.txtMsgSend.Font = setFont;
                this.txtMsgSend.ForeColor = setColor;

                //去掉原先的设置（如果有）
                string path = FilePlus.ApplicationPath() + frmLogin.USERLIST;
                XmlHelper xml = new XmlHelper(path, "UserList");
                xml.RemoveElement("User", "UserPID", LoginHelper.UserPid);

                //添加新的设置                
                string[] strNames = { "UserPID","FamilyName", "Italic", "Bold", "Underline", 
                                    "Strikeout", "Size", "Color" };
                // Colour is stored as the integer from ColorHelper.ParseRGB and read back in
                // Form_Load through ColorHelper.RGB; the last InsertElement argument stamps the
                // entry with the current time.
                string[] values = { LoginHelper.UserPid, setFont.FontFamily.Name, setFont.Italic.ToString(),
                                      setFont.Bold.ToString(), setFont.Underline.ToString(), setFont.Strikeout.ToString(), 
                                      setFont.Size.ToString(), (new ColorHelper().ParseRGB(setColor)).ToString()
                                  };
                string currTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                xml.InsertElement("User", strNames, values, currTime);

                xml.Save();
                xml.Dispose();
            }
        }

        //选择表情
        private void FaceSelect()
        {
            if (_emotion == null)
            {               

                _emotion = new EmotionDropdown(FilePlus.ApplicationPath() + FACE, "face.xml");

                // The click handler is attached only when the dropdown is created, so each pick
                // inserts a single face.
                _emotion.EmotionContainer.ItemClick += (object sender, EmotionItemMouseClickEventArgs e) =>
                    {
                        FaceSelect(e.Item.Text, e.Item.Image);
                    };
            }

            _emotion.Show(toolStripChat);
        }

        /// <summary>
        /// Inserts the chosen face into the input box as an embedded PictureBox and queues it in
        /// _sendfaces with the caret position after insertion; GetSendString later turns each
        /// queued face into a &lt;face?name&gt; tag at that position. A null image does nothing.
        /// </summary>
        private void FaceSelect(string faceName, Image image)
        {            
            if (image != null)//当选择的表情存在
            {                
                PictureBox pictureBox = new PictureBox();
                pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                pictureBox.BackColor = this.txtMsgSend.BackColor;
                pictureBox.Image = image;

                this.txtMsgSend.InsertControl(pictureBox);

                // ImageAnimator calls the handler on each frame change of an animated image;
                // invalidating repaints the embedded picture so animated faces move.
                ImageAnimator.Animate(pictureBox.Image, new EventHandler((object s, EventArgs e) =>
                {
                    this.txtMsgSend.Invalidate(true);
                }));

                this._sendfaces.Add(new ChatFace(faceName, true, pictureBox, this.txtMsgSend.SelectionStart));
            }
        }

        //截图
        private void CaptureImage()
        {
            // Runs the screen capture tool with the themed cursor and inserts the result as a
            // queued picture. Once 10 pictures are queued the check throws before anything is
            // inserted, and ToolItemClick shows the message.
            CaptureImageTool.CaptureImageTool cit = new CaptureImageTool.CaptureImageTool();
            cit.SelectCursor = this.CaptureCursor;
            if (cit.ShowDialog() == DialogResult.OK)
            {
                if (this._sendgifs.Count == PICTURECOUNT)
                    throw new Exception("一次发送图片不能超过" + PICTURECOUNT + "张!");

                MyPictureBox gifBox = new MyPictureBox();
                gifBox.SizeMode = PictureBoxSizeMode.AutoSize;
                gifBox.BackColor = this.txtMsgSend.BackColor;
                gifBox.Image = cit.Image;
                // The GUID name with a .bmp suffix later serves as both the local file name and
                // the file name on the server.
                gifBox.Name = "{" + Guid.NewGuid().ToString() + "}.bmp";
                // SelectIndex records where in the text the picture sits; the local echo and
                // receivers insert it at this offset into the history.
                gifBox.SelectIndex = this.txtMsgSend.SelectionStart;
                // A random number from 200 to 2147483626 (upper bound exclusive) is the key
                // findPic compares with an OLE object's dwUser value to link the embedded object
                // back to this box.
                gifBox.Tag = (new Random()).Next(200, 2147483627);

                this.txtMsgSend.InsertControl(gifBox);

                this._sendgifs.Add(gifBox);
            }
        }

        //图片
        private void LocalImageSelect()
        {
            // Same steps as CaptureImage but for a picture file from disk: the box name keeps the
            // original extension, and animated images are repainted per frame.
            OpenFileDialog ofg = new OpenFileDialog();
            ofg.Multiselect = false;
            ofg.CheckFileExists = true;
            ofg.CheckPathExists = true;
            ofg.ValidateNames = true;
            ofg.Filter = "支持的图片文件(*.gif;*.jpg;*.bmp;*.png;*.ico)|*.gif;*.jpg;*.bmp;*.png;*.ico|GIF 文件(*.gif)|*.gif|JPG 文件(*.jpg)|*.jpg|BMP 文件(*.bmp)|*.bmp|PNG 文件(*.png)|*.png|ICO 文件(*.ico)|*.ico";

            if (ofg.ShowDialog() == DialogResult.OK)
            {
                if (this._sendgifs.Count == PICTURECOUNT)
                    throw new Exception("一次发送图片不能超过 " + PICTURECOUNT + " 张!");

                // Image.FromFile keeps the file open for the image's lifetime and throws for a
                // file it cannot decode; that exception reaches ToolItemClick.
                Image img = Image.FromFile(ofg.FileName);
                string extend = FileUtil.FileExtend(ofg.FileName);

                if (img != null)
                {
                    MyPictureBox gifBox = new MyPictureBox();
                    gifBox.SizeMode = PictureBoxSizeMode.AutoSize;
                    gifBox.BackColor = this.txtMsgSend.BackColor;
                    gifBox.Image = img;
                    gifBox.Name = "{" + Guid.NewGuid().ToString() + "}" + extend;
                    gifBox.SelectIndex = this.txtMsgSend.SelectionStart;
                    gifBox.Tag = (new Random()).Next(200, 2147483627);
                    this.txtMsgSend.InsertControl(gifBox);
                    ImageAnimator.Animate(gifBox.Image, new EventHandler((object s, EventArgs e) =>
                    {
                        this.txtMsgSend.Invalidate(false);
                    }));
                    this._sendgifs.Add(gifBox);
                }
            }
        }

        //消息记录
        private void LoadMsgRecord()
        {
            // Shows the record list for whichever of the first two keys is not the user, in a
            // popup as wide as the form placed at its bottom edge (offset 0, Height). It reads the
            // single-chat record file in every case.
            string _to = "";
            if (this._chatfriendlist.Keys[0] == LoginHelper.UserPid)
                _to = this._chatfriendlist.Keys[1];
            else
                _to = this._chatfriendlist.Keys[0];

            RecordList list = new RecordList(LoginHelper.UserPath + frmMain.SIMPLERECORD, _to);
            list.Width = this.Width;
            PopupControlHost.PopupControlHost host = new PopupControlHost.PopupControlHost(list);
            host.Opacity = 1.0;
            host.ChangeRegion = true;

            host.Show(this, new Point(0, this.Height));
        }
              
        #endregion

        #region 发送消息
        /// <summary>
        /// 发送消息
        /// </summary>
        private void SendMsg()
        {            
            // Entry point for sending the input box. It refuses when offline or when the box text
            // is empty, builds the member lists, and sends text only when no pictures are queued,
            // otherwise text and pictures together. Any exception, including one wrapped by
            // DynamicInvoke, is shown as a bubble at the send button, and the input is then left
            // as it was.
            try
            {
                if (!frmMain.AppTray.Online)
                    throw new Exception("您已经离线，无法发送消息。");

                if (this.txtMsgSend.Text.Length == 0)
                {
                    throw new Exception("不能发送空消息！");
                }

                string sUserPIDs = "";
                string sUserNames = "";

                this.GetCollectionString(ref sUserPIDs, ref sUserNames);

                if (this._sendgifs.Count == 0)
                {
                    // DynamicInvoke runs SendContext synchronously; its exceptions arrive wrapped
                    // in TargetInvocationException, hence ex.InnerException in the catch.
                    DSendMsg send = SendContext;
                    send.DynamicInvoke(new object[] { sUserPIDs, sUserNames });
                }
                else
                {
                    DSendMsg send = SendImage;
                    send.DynamicInvoke(new object[] { sUserPIDs, sUserNames });
                }

                //发出后才清空,未发出的文字、图片和表情留在输入框里
                this.txtMsgSend.Clear();
                this._sendgifs.Clear();
                this._sendfaces.Clear();
            }
            catch (Exception ex)
            {
                this.ShowRegionTip((ex.InnerException ?? ex).Message, this.btnSendMsg);
            }
        }

        /// <summary>
        /// Sends the text with face tags to every other member, saves it to the local record and
        /// echoes it in the history. Text longer than 200 characters is split into chunks, each
        /// sent, recorded and echoed as its own message.
        /// </summary>
        private void SendContext(string userPIDs, string userNames)
        {
            string sendString = this.GetSendString();

            //如果消息超过200个字符，则分批次发送
            if (sendString.Length > 200)
            {
                //分批次数
                int len = sendString.Length / 200;
                // The loop runs at least Length/200 + 1 times and continues while text remains;
                // passes after the text is used up do nothing. Example: 450 characters give len 2;
                // chunks of 200, 200 and 50 empty the text, and the loop stops at i 3. A chunk
                // shortened to keep a face tag whole leaves more text, so the second condition
                // adds passes.
                for (int i = 0; i <= len || sendString != string.Empty; i++)
                {
                    if (sendString == string.Empty)
                        continue;

                    IMsgContent reply = new MsgContent();
                    reply.MessageMark = MsgMarkDefine.CHATMESSAGE;
                    reply.HasAttach = 0;
                    reply.MemberIdCollection = userPIDs;
                    reply.MemberNameCollection = userNames;

                    reply.Sender = LoginHelper.UserPid;
                    reply.SenderName = LoginHelper.UserName;
                    string sendstr = "";
                    if (sendString.Length > 200)
                    {
                        sendstr = sendString.Substring(0, 200);
                        //段首的未闭合"<face?"不是被截断的表情,在它前面截断发不出任何字
                        if (sendstr.LastIndexOf("<face?") > Math.Max(sendstr.LastIndexOf('>'), 0))
                        {
                            // Example: in a 200-character chunk whose last '>' is at 150 and last
                            // "<face?" at 195, the chunk is cut to 195 characters and the next
                            // chunk starts with that tag.
                            int index = sendstr.LastIndexOf("<face?");
                            sendstr = sendString.Substring(0, index);
                            sendString = sendString.Substring(index);
                        }
                        else
                        {
                            sendString = sendString.Substring(200);
                        }
                    }
                    else
                    {
                        sendstr = sendString;
                        sendString = string.Empty;
                    }
                    reply.Msg = sendstr;
                    Font _font = this.txtMsgSend.Font;
                    reply.Font = _font.FontFamily.Name;
                    reply.Font_Italic = _font.Italic;
                    reply.Font_Bold = _font.Bold;
                    reply.Font_Underline = _font.Underline;
                    reply.Font_Strikeout = _font.Strikeout;
                    reply.Font_Size = _font.Size;
                    // The colour travels as the integer from ColorHelper.ParseRGB, and the same
                    // integer goes into the record so receivers and the history render it alike.
                    int _fontcolor = (int)new ColorHelper().ParseRGB(this.txtMsgSend.ForeColor);
                    reply.Font_Color = _fontcolor;
                    reply.Level = 0;
                    reply.ChatForm = this.Name;

                    for (int j = 0; j < this._chatfriendlist.Count; j++)
                    {
                        if (this._chatfriendlist.Keys[j] == LoginHelper.UserPid)
                        {
                            continue;
                        }

                        // The same message object is reused; only Receiver changes per member, and
                        // the user's own key was skipped above.
                        reply.Receiver = this._chatfriendlist.Keys[j];
                        try
                        {
                            reply.SendMessage(LoginHelper.MessageServer, LoginHelper.MessagePort);
                            // After each send of the first chunk the thread sleeps 500 ms, so with
                            // n other members the UI is blocked for n × 0.5 s before later chunks
                            // go out.
                            if(i==0)
                            {
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                        catch
                        {
                            //交给SendMsg提示,输入框里的消息留着重发
                            throw new Exception("您已经离线，无法发送消息。");
                        }
                    }

                    string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    // One-to-one chats save under the other member's ID and name, group chats
                    // under the full comma lists with the group flag true; type "0" marks a text
                    // record with the actual font fields.
                    if (this._chatfriendlist.Count == 2)
                    {

                        string _to = "";
                        string _toName = "";
                        if (this._chatfriendlist.Keys[0] == LoginHelper.UserPid)
                            _to = this._chatfriendlist.Keys[1];
                        else
                            _to = this._chatfriendlist.Keys[0];

                        _toName = this._chatfriendlist[_to].FriendName;

                        new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                            .SaveSendMessage(_to, _toName, "0", time, sendstr, "", false,
                            _font.FontFamily.Name, _font.Italic.ToString(), _font.Bold.ToString(), _font.Underline.ToString(), _font.Strikeout.ToString(), _font.Size.ToString(),
                            _fontcolor.ToString());
                    }
                    else
                    {
                        new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                        .SaveSendMessage(userPIDs, userNames, "0", time, sendstr, "", true,
                            _font.FontFamily.Name, _font.Italic.ToString(), _font.Bold.ToString(), _font.Underline.ToString(), _font.Strikeout.ToString(), _font.Size.ToString(),
                            _fontcolor.ToString());
                    }

                    // The header is built as "pid(name)", which AppendSendMsgToList recognises as
                    // the user's own and colours green; the text gets a two-space indent.
                    this.AppendMsgToList(LoginHelper.UserPid + "(" + LoginHelper.UserName + ")", time, "  " + sendstr, this.Font, this.txtMsgSend.ForeColor);
                }
            }
            else
            {
                // Text of 200 characters or fewer takes the same steps as a single chunk, without
                // the delay.
                string sendstr = sendString;

                IMsgContent reply = new MsgContent();
                reply.MessageMark = MsgMarkDefine.CHATMESSAGE;
                reply.HasAttach = 0;
                reply.MemberIdCollection = userPIDs;
                reply.MemberNameCollection = userNames;

                reply.Sender = LoginHelper.UserPid;
                reply.SenderName = LoginHelper.UserName;

                reply.Msg = sendstr;
                Font _font = this.txtMsgSend.Font;
                reply.Font = _font.FontFamily.Name;
                reply.Font_Italic = _font.Italic;
                reply.Font_Bold = _font.Bold;
                reply.Font_Underline = _font.Underline;
                reply.Font_Strikeout = _font.Strikeout;
                reply.Font_Size = _font.Size;
                int _fontcolor = (int)new ColorHelper().ParseRGB(this.txtMsgSend.ForeColor);
                reply.Font_Color = _fontcolor;
                reply.Level = 0;
                reply.ChatForm = this.Name;

                for (int j = 0; j < this._chatfriendlist.Count; j++)
                {
                    if (this._chatfriendlist.Keys[j] == LoginHelper.UserPid)
                    {
                        continue;
                    }

                    reply.Receiver = this._chatfriendlist.Keys[j];
                    try
                    {
                        reply.SendMessage(LoginHelper.MessageServer, LoginHelper.MessagePort);
                    }
                    catch
                    {
                        //交给SendMsg提示,输入框里的消息留着重发
                        throw new Exception("您已经离线，无法发送消息。");
                    }
                }

                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (this._chatfriendlist.Count == 2)
                {

                    string _to = "";
                    string _toName = "";
                    if (this._chatfriendlist.Keys[0] == LoginHelper.UserPid)
                        _to = this._chatfriendlist.Keys[1];
                    else
                        _to = this._chatfriendlist.Keys[0];

                    _toName = this._chatfriendlist[_to].FriendName;

                    new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                        .SaveSendMessage(_to, _toName, "0", time, sendstr, "", false,
                        _font.FontFamily.Name, _font.Italic.ToString(), _font.Bold.ToString(), _font.Underline.ToString(), _font.Strikeout.ToString(), _font.Size.ToString(),
                        _fontcolor.ToString());
                }
                else
                {
                    new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                    .SaveSendMessage(userPIDs, userNames, "0", time, sendstr, "", true,
                        _font.FontFamily.Name, _font.Italic.ToString(), _font.Bold.ToString(), _font.Underline.ToString(), _font.Strikeout.ToString(), _font.Size.ToString(),
                        _fontcolor.ToString());
                }

                this.AppendMsgToList(LoginHelper.UserPid + "(" + LoginHelper.UserName + ")", time, "  " + sendstr, this.Font, this.txtMsgSend.ForeColor);
            }
        }

        /// <summary>
        /// Builds the wire text by inserting a &lt;face?name&gt; tag for each queued face at its
        /// recorded index. After each insert, later faces at or after that index shift right by the
        /// tag length: text "ab" with face x at 1 and y at 2 becomes "a&lt;face?x&gt;b" and y moves
        /// from 2 to 10. The shifted indexes are written back into _sendfaces.
        /// </summary>
        private string GetSendString()
        {
            string sendstring = this.txtMsgSend.Text;
            for (int i = 0; i < this._sendfaces.Count; i++)
            {
                int index = this._sendfaces[i].SelectIndex;
                string rep = "<face?" + this._sendfaces[i].FaceName + ">";

                sendstring = sendstring.Insert(index, rep);

                if (i != this._sendfaces.Count - 1)
                {
                    for (int j = i + 1; j < this._sendfaces.Count; j++)
                    {
                        if (this._sendfaces[j].SelectIndex < index)
                            continue;

                        this._sendfaces[j].SelectIndex += rep.Length;
                    }
                }
            }

            return sendstring;
        }


        /// <summary>
        /// Uploads every queued picture in the order the pictures appear as OLE objects in the
        /// input box, then sends one message listing them all. For each object whose dwUser matches
        /// a queued box's Tag, the image is saved under the user folder and uploaded, and its
        /// server path, local path, name, size and text index are appended to five parallel strings
        /// separated by FILECUTCHAR. Faces and other unmatched objects are skipped.
        /// </summary>
        private void SendImage(string userPIDs, string userNames)
        {
            if (this._sendgifs.Count == 0)
                return;

            REOBJECT reObject = new REOBJECT();
            IRichEditOle richEditOleInterface = this.txtMsgSend.GetRichEditOleInterface();
            //文件下传路径
            string downpaths = "";
            //文件本地路径
            string localpaths = "";
            //文件名称
            string filenames = "";
            //文件大小
            string filesizes = "";
            //文件在字符串中的插入位置
            string textIndexs = "";

            // Counts every embedded object, faces included, not just queued pictures.
            int ObjectCount = richEditOleInterface.GetObjectCount();

            for (int i = 0; i < ObjectCount; i++)
            {
                richEditOleInterface.GetObject(i, reObject,
                                        GETOBJECTOPTIONS.REO_GETOBJ_ALL_INTERFACES);

                MyPictureBox transforBox = findPic(reObject.dwUser.ToString(), this._sendgifs);
                if (transforBox == null)
                    continue;

                string filename = transforBox.Name;
                string localPath = LoginHelper.UserPath + frmMain.USERPHOTO + filename;

                //保存临时文件到本地，并取得其大小
                try
                {
                    // Saving first gives the file client a path to send and a size to report; any
                    // exception in this block skips only this picture and the loop moves on.
                    transforBox.Image.Save(localPath);
                    
                    long filesize = FileUtil.FileSize(localPath);

                    //上传至文件服务器
                    IFileClient fileClient = new FileClient();
                    fileClient.Host = LoginHelper.FileServer;
                    fileClient.Port = LoginHelper.FileUploadPort;
                    fileClient.SendFileName = localPath;
                    fileClient.SaveFileName = @"Soldetia\ChatMessageAttach\" + filename;
                    fileClient.Connect();

                    // On a connect error, or an upload that reports ERRORCODE, the method returns
                    // without sending any image message, so earlier uploads of this send are not
                    // announced.
                    if (!string.IsNullOrEmpty(fileClient.ErrorMessage))
                        return;

                    fileClient.SendFileBytes(fileClient.ClientSocket);
                    if (fileClient.DataCode == SynchronousSocket.ERRORCODE)
                    {
                        this.AppendMsgToList("图片发送出错。", new Font("宋体", 9), Color.FromArgb(111, 111, 111));
                        return;
                    }

                    downpaths += fileClient.DataPath;
                    localpaths += localPath;
                    filenames += filename;
                    filesizes += filesize.ToString();
                    textIndexs += transforBox.SelectIndex.ToString();

                    // A separator follows each entry unless its object is the last embedded one;
                    // with three pictures as the only objects, each list holds three entries and
                    // two separators.
                    if (i != richEditOleInterface.GetObjectCount() - 1)
                    {
                        downpaths += MsgMarkDefine.FILECUTCHAR;
                        localpaths += MsgMarkDefine.FILECUTCHAR;
                        filenames += MsgMarkDefine.FILECUTCHAR;
                        filesizes += MsgMarkDefine.FILECUTCHAR;
                        textIndexs += MsgMarkDefine.FILECUTCHAR;
                    }                                                       
                }
                catch
                {

                }               
            }

            // Reached with empty strings when no object matched, and the message then goes out
            // with the text alone.
            SetImageName(downpaths, localpaths, filenames, filesizes, textIndexs, userPIDs, userNames);
        }

        /// <summary>
        /// Linear search comparing each box's Tag text with the given dwUser text; returns null
        /// when no queued box has that key, which callers treat as not a picture.
        /// </summary>
        private MyPictureBox findPic(string ID, GifList gifs)
        {
            foreach (MyPictureBox pic in gifs)
                if (pic.Tag.ToString() == ID)
                    return pic;

            return null;
        }

        private void SetImageName(string downPaths, string localPaths, string imageNames, string imageSizes, string textIndexs,
            string userPIDs, string userNames)
        {
            // Marshals to the UI thread like SetFileName. When reached from SendMsg it is already
            // on the UI thread, so SendImageMsg runs directly and its exceptions flow back to
            // SendMsg.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DSetImageName(SetImageName),
                        new object[] { downPaths, localPaths, imageNames, imageSizes, textIndexs, userPIDs, userNames });
            }
            else
            {
                this.SendImageMsg(downPaths, localPaths, imageNames, imageSizes, textIndexs, userPIDs, userNames);
            }
        }

        /// <summary>
        /// Sends one SENDIMAGE message per other member with the five parallel lists and the tagged
        /// text, saves a type "2" record with the local paths, then echoes header, text and
        /// pictures. The echo must run before SendMsg clears _sendgifs, because AppendSendMsgToList
        /// looks the pictures up there.
        /// </summary>
        private void SendImageMsg(string downPaths, string localPaths, string fileNames, string fileSizes, string textIndexs,
            string userpids, string usernames)
        {
            IMsgContent reply = new MsgContent();
            reply.MessageMark = MsgMarkDefine.SENDIMAGE;
            reply.Sender = LoginHelper.UserPid;
            reply.SenderName = LoginHelper.UserName;
            reply.Level = 0;
            reply.HasAttach = 2;
            reply.MemberIdCollection = userpids;
            reply.MemberNameCollection = usernames;
            reply.AttachFile = downPaths;
            reply.FileNameOnly = fileNames;
            reply.AttachSize = fileSizes;
            reply.AttachTextIndex = textIndexs;

            // Receivers place each picture at its text index within this string, so it must come
            // from the same input state that produced the indexes.
            string msgContext = GetSendString();

            reply.Msg = msgContext;
            Font _font = this.txtMsgSend.Font;
            reply.Font = _font.FontFamily.Name;
            reply.Font_Italic = _font.Italic;
            reply.Font_Bold = _font.Bold;
            reply.Font_Underline = _font.Underline;
            reply.Font_Strikeout = _font.Strikeout;
            reply.Font_Size = _font.Size;
            int _fontcolor = (int)new ColorHelper().ParseRGB(this.txtMsgSend.ForeColor);
            reply.Font_Color = _fontcolor;
            reply.ChatForm = this.Name;

            for (int i = 0; i < this._chatfriendlist.Count; i++)
            {
                if (this._chatfriendlist.Keys[i] == LoginHelper.UserPid)
                {
                    continue;
                }

                reply.Receiver = this._chatfriendlist.Keys[i];
                try
                {
                    reply.SendMessage(LoginHelper.MessageServer, LoginHelper.MessagePort);
                }
                catch
                {
                    //交给SendMsg提示,输入框里的消息留着重发
                    throw new Exception("您已经离线，无法发送消息。");
                }
            }

            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (this._chatfriendlist.Count == 2)
            {
                string _to = string.Empty;
                string _toName = string.Empty;
                if (this._chatfriendlist.Keys[0] == LoginHelper.UserPid)
                    _to = this._chatfriendlist.Keys[1];
                else
                    _to = this._chatfriendlist.Keys[0];

                _toName = this._chatfriendlist[_to].FriendName;

                new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                    .SaveSendMessage(_to, _toName, "2", time, msgContext, localPaths, false,
                    _font.FontFamily.Name, _font.Italic.ToString(), _font.Bold.ToString(), _font.Underline.ToString(), _font.Strikeout.ToString(), _font.Size.ToString(),
                    _fontcolor.ToString());
            }
            else
            {
                new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                .SaveSendMessage(userpids, usernames, "2", time, msgContext, localPaths, true,
                    _font.FontFamily.Name, _font.Italic.ToString(), _font.Bold.ToString(), _font.Underline.ToString(), _font.Strikeout.ToString(), _font.Size.ToString(),
                    _fontcolor.ToString());
            }

            AppendSendMsgToList(LoginHelper.UserPid + "(" + LoginHelper.UserName + ")", time);
            AppendSendMsgToList(msgContext);
        }

        /// <summary>
        /// 显示消息发送者             
        /// </summary>
        private void AppendSendMsgToList(string senderName, string sendTime)
        {
            string strHead = senderName + " "
                + sendTime + "\n";

            // Writes "sender time" as a header line, green when the sender string equals the
            // user's own "pid(name)" form and blue otherwise, so callers must build the sender in
            // exactly that form.
            if (senderName == LoginHelper.UserPid + "(" + LoginHelper.UserName + ")")
            {
                this.txtMsgList.AppendText(strHead,
                    new Font("宋体", 9, FontStyle.Regular), Color.Green, Color.White);
            }
            else
            {
                this.txtMsgList.AppendText(strHead,
                    new Font("宋体", 9, FontStyle.Regular), Color.Blue, Color.White);
            }
        }

        /// <summary>
        /// 消息追加到消息列表
        /// </summary>
        private void AppendSendMsgToList(string msg)
        {
            // Records the history position plus one before the text is appended; each picture then
            // goes in at its SelectIndex offset from there, e.g. history ending at 120 and a
            // picture at index 5 of the typed text give position 126.
            int idx = this.txtMsgList.SelectionStart + 1;
            this.AppendMsgToList(msg, this.txtMsgSend.Font, this.txtMsgSend.ForeColor);
            REOBJECT reObject = new REOBJECT();
            IRichEditOle richEditOleInterface = this.txtMsgSend.GetRichEditOleInterface();

            // Walks the input box's embedded objects and reinserts only boxes found in _sendgifs;
            // faces were already rendered from their tags by AppendMsgToList.
            for (int i = 0; i < richEditOleInterface.GetObjectCount(); i++)
            {
                richEditOleInterface.GetObject(i, reObject,
                                        GETOBJECTOPTIONS.REO_GETOBJ_ALL_INTERFACES);

                MyPictureBox transforBox = this.findPic(reObject.dwUser.ToString(), this._sendgifs);
                if (transforBox == null)
                    continue;
                else
                {
                    this.txtMsgList.InsertControl(transforBox, transforBox.SelectIndex + idx);

                    ImageAnimator.Animate(transforBox.Image, new EventHandler((object s, EventArgs e) =>
                    {
                        this.txtMsgList.Invalidate(true);
                    }));
                }
            }
        }

        /// <summary>
        /// 得到收信人信息
        /// </summary>        
        private void GetCollectionString(ref string UserPIDs, ref string UserNames)
        {
            // Joins every key and name in map order, the user included, with commas: keys 1001 and
            // 1002 with names A and B give "1001,1002" and "A,B". These lists go into each message
            // and group record.
            UserPIDs = "";
            UserNames = "";
            for (int i = 0; i < this._chatfriendlist.Count; i++)
            {
                UserPIDs += this._chatfriendlist.Keys[i];
                UserNames += this._chatfriendlist[this._chatfriendlist.Keys[i]].FriendName;

                if (i != this._chatfriendlist.Count - 1)
                {
                    UserPIDs += ",";
                    UserNames += ",";
                }
            }
        }

        #endregion

        #region 在消息区显示正文内容和传输文件
        /// <summary>
        /// Two modes. With showControl true a receiving transfer control is added for the user to
        /// accept or cancel, using the download port. With false the file is downloaded at once
        /// into the user's photo folder under its bare name; image messages use this mode for their
        /// pictures.
        /// </summary>
        private void ShowTransferControl(string Username, string attachFile, string fileName, long fileSize, bool showControl)
        {
            if (showControl)
            {
                TransferFileControl transferControl = new TransferFileControl(false);

                Image fileIcon = ShowExeIcon.SetIcon(fileName).ToBitmap();

                transferControl.SendOrReceive = false;
                transferControl.Comment = Username;
                transferControl.FilePath = attachFile;
                transferControl.FileName = fileName;
                transferControl.Image = fileIcon;
                transferControl.FileSize = fileSize;
                transferControl.Host = LoginHelper.FileServer;
                transferControl.Port = LoginHelper.FileDownloadPort;
                this.pnlTransfer.Visible = true;
                this.pnlTransfer.Controls.Add(transferControl);
                transferControl.Dock = DockStyle.Top;
                transferControl.BringToFront();
                transferControl.LinkLabelClick += (object sender, LabelClickEventArgs e) =>
                    {
                        transferSubmitClick(e,"");
                    };
                transferControl.CancelClick += new CancelClickEventHandler(transferFileControl_CancelClick);
            }
            else
            {
                //接收文件
                IFileClient ifc = new FileClient();
                ifc.Host = LoginHelper.FileServer;
                ifc.Port = LoginHelper.FileDownloadPort;
                ifc.Connect();

                // On a connect error, or a name with no file part, nothing is downloaded and the
                // caller later shows the error image.
                if (!string.IsNullOrEmpty(ifc.ErrorMessage))
                    return;
                else
                {
                    string path = LoginHelper.UserPath + frmMain.USERPHOTO;
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    // Only the last path segment of the received name is used for the saved file.
                    string saveName = Path.GetFileName(fileName);
                    if (string.IsNullOrEmpty(saveName))
                        return;
                    string savepath = path + saveName;

                    // AppendMsgToList loads the picture from this same path after the call
                    // returns.
                    ifc.DownFile(ifc.ClientSocket, attachFile, savepath);
                }
            }
        }
        #endregion        

        /// <summary>
        /// 文本域拖拽
        /// </summary>      
        private void txtMsgSend_DragDrop(object sender, DragEventArgs e)
        {
            // Handles a file drop on the input box, using only the first dropped file. A name
            // whose text after the last dot is gif, jpg, bmp or png becomes a queued inline
            // picture; the comparison is case-sensitive, so photo.JPG takes the file-transfer
            // branch. Any other file starts a transfer, refused when the same path already has a
            // control in the panel.
            try
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

                string filename = fileNames.GetValue(0).ToString();
                string extend = filename.Substring(filename.LastIndexOf(".") + 1);

                if (extend == "gif" || extend == "jpg" || extend == "bmp" || extend == "png")
                {
                    if (this._sendgifs.Count == PICTURECOUNT)
                        throw new Exception("一次发送图片不能超过 " + PICTURECOUNT + " 张!");

                    Image img = Image.FromFile(filename);
                    string fileExtend = FileUtil.FileExtend(filename);

                    if (img != null)
                    {
                        MyPictureBox pic = new MyPictureBox();

                        pic.SizeMode = PictureBoxSizeMode.AutoSize;
                        pic.BackColor = this.txtMsgSend.BackColor;
                        pic.Image = img;
                        pic.Name = "{" + Guid.NewGuid().ToString() + "}" + fileExtend;
                        pic.Tag = (new Random()).Next(200, 2147483627);
                        this.txtMsgSend.InsertControl(pic);
                        ImageAnimator.Animate(pic.Image, new EventHandler((object s, EventArgs e1) =>
                        {
                            this.txtMsgSend.Invalidate(false);
                        }));

                        this._sendgifs.Add(pic);
                    }
                }
                else
                {
                    if (this.pnlTransfer.Controls.Count != 0)
                    {
                        foreach (TransferFileControl transferControl in this.pnlTransfer.Controls)
                        {
                            if (filename == transferControl.FilePath)
                            {
                                throw new Exception("请不要重复发送相同的文件");
                            }
                        }
                    }

                    DSendFile send = SendFile;
                    send.DynamicInvoke(new object[] { filename });
                }
            }
            catch (Exception ex)
            {
                // The duplicate-file message is shown as it is; any other failure, such as an
                // image that cannot be decoded, shows a fixed prompt asking to compress the file
                // before sending.
                if (ex.Message != "请不要重复发送相同的文件")
                {
                    MessageBox.Show("请将文件压缩后发送!");
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// 文本域拖拽进入
        /// </summary>       
        private void txtMsgSend_DragEnter(object sender, DragEventArgs e)
        {
            // A Link effect is shown for any file drop; other data is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// 人员拖拽进入事件
        /// </summary>
        private void Struct_DragEnter(DragEventArgs e)
        {
            // Accepts only drags carrying a TreeViewItem payload, with the Copy effect.
            if (e.Data.GetDataPresent(typeof(TreeViewItem)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 人员拖拽完成释放鼠标事件
        /// </summary>
        private void Struct_DragDrop(DragEventArgs e)
        {
            // Adds the dropped contact to both the list view and the member map. A contact already
            // in the map throws with a message naming them. Only ID, name, sex, online state and
            // mobile are copied. The title switches to the multi-person form once the list holds
            // more than two entries.
            TreeViewItem friend = (TreeViewItem)e.Data.GetData(typeof(TreeViewItem));

            if (this._chatfriendlist.ContainsKey(friend.FriendID))
                throw new Exception(friend.FriendName + "已在会话群中");

            ListFriendItem item = new ListFriendItem();
            //设置item
            item.Name = friend.FriendID;
            item.FriendID = friend.FriendID;
            item.FriendName = friend.FriendName;
            item.FriendSex = friend.FriendSex;
            item.Online = friend.Online;
            item.UserMobile = friend.UserMobile;

            this.lvPersonList.Items.Add(item);

            this._chatfriendlist.Add(item.Name, item);

            if (this.lvPersonList.Items.Count > 2)
                this.Text = "多人会话中";
            else
                this.Text = "与 " + friend.FriendName + " 会话中";
        }

        /// <summary>
        /// 图片右键菜单
        /// </summary>
        private void PictureMouseDown(string ImageName, Image image)
        {
            // Opens the picture context menu at the current mouse position.
            this.contextMenu.Show(Cursor.Position);
        }


        /// <summary>
        /// 发送短信
        /// </summary>
        private void SendSms()
        {
            // Opens the SMS window with the SMS server settings and the member map object itself.
            new frmSmsSendClient(LoginHelper.UserPid, LoginHelper.UserName, LoginHelper.SmsServerIP, LoginHelper.SmsServerPort, this._chatfriendlist).Show();
        }

        /// <summary>
        /// 用户自己发送消息
        /// </summary>
        /// <param name="Msg"></param>
        public void AppendMsgToList(string Msg, Font font, Color foreColor)
        {
            // Renders text with face tags. Each pass appends the text before the next <face?name>
            // tag, inserts the face image and continues after the tag's '>'. Example:
            // "hi<face?smile.gif>there" appends "hi", takes the 9 characters from index 6 as
            // "smile.gif", inserts that face and leaves "there". A missing face file shows
            // Resources.ImageError.
            while (Msg.IndexOf("<face?") >= 0)
            {
                string beforeText, faceName;

                beforeText = Msg.Substring(0, Msg.IndexOf("<face?"));

                Msg = Msg.Substring(Msg.IndexOf("<face?"));
                this.txtMsgList.AppendText(beforeText, font, foreColor,
                    Color.White);

                // After the previous line Msg starts with the tag, so IndexOf("<face?") is 0 and
                // the length IndexOf('>') - 6 spans exactly the name.
                faceName = Msg.Substring(Msg.IndexOf("<face?") + 6, Msg.IndexOf('>') - 6);
                PictureBox pictureBox = new PictureBox();
                pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                pictureBox.BackColor = this.txtMsgList.BackColor;
                
                Image img = File.Exists(FilePlus.ApplicationPath() + FACE + faceName) ? Image.FromFile(FilePlus.ApplicationPath() + FACE + faceName) : null;
                if (img != null)
                    pictureBox.Image = img;
                else
                    pictureBox.Image = Resources.ImageError;

                this.txtMsgList.InsertControl(pictureBox);

                ImageAnimator.Animate(pictureBox.Image, new EventHandler((object s, EventArgs e) =>
                    {
                        this.txtMsgList.Invalidate(true);
                    }));

                Msg = Msg.Substring(Msg.IndexOf('>') + 1);
            }

            // While minimised, AppendText receives an extra true argument; otherwise the plain
            // overload is used. Each call ends by activating the form.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.txtMsgList.AppendText(Msg + "\n",
                    font, foreColor,
                    Color.White, true);
            }
            else
            {
                this.txtMsgList.AppendText(Msg + "\n",
                    font, foreColor,
                    Color.White);
            }
            this.Activate();
        }

        /// <summary>
        /// 显示消息发送者 发送时间 消息内容
        /// </summary>
        /// <param name="senderName"></param>
        /// <param name="sendTime"></param>
        /// <param name="Context"></param>
        public void AppendMsgToList(string senderName, string sendTime, string Context, Font font, Color foreColor)
        {
            // Header line followed by the tagged text; used for both sent and received text
            // messages.
            this.AppendSendMsgToList(senderName, sendTime);

            this.AppendMsgToList(Context, font, foreColor);
        }


        /// <summary>
        /// Header followed by one picture; unlike the other overloads, the image is not hooked to
        /// ImageAnimator here.
        /// </summary>
        public void AppendMsgToList(string senderName, string sendTime, Image image)
        {
            this.AppendSendMsgToList(senderName, sendTime);                        

            PictureBox pictureBox = new PictureBox();
            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox.BackColor = this.txtMsgList.BackColor;
            pictureBox.Image = image;

            this.txtMsgList.InsertControl(pictureBox);
        }

        //接收消息
        public void AppendMsgToList(string pidCollection, string nameCollection, string sender, string senderName, string context, string msgType, string time, string attachFile,
            string fileName, string attachSize, string attachTextIndex, string fontName, string italic, string bold, string underline, string strikeout, string fontsize, string fontcolor)
        {
            // Entry for incoming messages. The font and colour strings are parsed back into a Font
            // and Color and throw if malformed. Type "0" is text, "1" a file offer and "2" text
            // with pictures; any other type renders and saves nothing. Each handled case also
            // writes a received record.
            Font font = FontHelper.GetFont(fontName, bool.Parse(italic), bool.Parse(bold), bool.Parse(underline), bool.Parse(strikeout), float.Parse(fontsize));
            Color color = new ColorHelper().RGB(int.Parse(fontcolor));

            //记录中存姓名本身(读出时再加上编号),消息框显示 "编号(姓名)"
            string name = senderName;
            senderName = sender + "(" + senderName + ")";

            switch (msgType)
            {
                //文本消息
                case "0":
                    this.AppendMsgToList(senderName, time, "  " + context, font, color);

                    new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                        .SaveReceivedMessage(pidCollection, nameCollection, sender, name, msgType, time, context, "",
                        fontName, italic, bold, underline, strikeout, fontsize, fontcolor);

                    break;

                //传送文件消息
                case "1":
                    this.ShowTransferControl(senderName, attachFile, fileName, long.Parse(attachSize), true);

                    new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                        .SaveReceivedMessage(pidCollection, nameCollection, sender, name, "1", time, "", fileName,
                        fontName, italic, bold, underline, strikeout, fontsize, fontcolor);

                    break;
                //图片消息
                case "2":
                    this.AppendSendMsgToList(senderName, time);

                    // Position captured after the header, so picture text indexes map onto the
                    // appended text just as in AppendSendMsgToList.
                    int idx = this.txtMsgList.SelectionStart + 1;

                    // AppendMsgToList adds its own newline, so the extra "\n" leaves an empty line
                    // after the text.
                    this.AppendMsgToList(context + "\n",
                    font, color);

                    // The four attachment fields are parallel lists split on FILECUTCHAR; entry i
                    // of each describes one picture. Entries with an empty path, name or size are
                    // skipped, such as one left by a trailing separator.
                    string[] paths = attachFile.Split(MsgMarkDefine.FILECUTCHAR);
                    string[] names = fileName.Split(MsgMarkDefine.FILECUTCHAR);
                    string[] sizes = attachSize.Split(MsgMarkDefine.FILECUTCHAR);
                    string[] textIndexs = attachTextIndex.Split(MsgMarkDefine.FILECUTCHAR);

                    for (int i = 0; i < paths.Length; i++)
                    {
                        if ((paths[i].Trim() == string.Empty) || (names[i].Trim() == string.Empty) || sizes[i]==string.Empty)
                            continue;

                        // Downloads the picture into the photo folder so it can be loaded from
                        // there below.
                        this.ShowTransferControl(senderName, paths[i], names[i], long.Parse(sizes[i]), false);

                        string localPath = LoginHelper.UserPath + frmMain.USERPHOTO + Path.GetFileName(names[i]);

                        PictureBox pictureBox = new PictureBox();
                        pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                        pictureBox.BackColor = this.txtMsgList.BackColor;

                        //包括判断文件是否存在
                        try
                        {
                            // Any load failure, including a missing file after a failed download,
                            // lands in the catch, which inserts the error image at the same
                            // position.
                            Image img = Image.FromFile(localPath);
                            if (img == null)
                                throw new NullReferenceException();

                            pictureBox.Image = img;
                            this.txtMsgList.InsertControl(pictureBox, int.Parse(textIndexs[i]) + idx);

                            ImageAnimator.Animate(pictureBox.Image, new EventHandler((object s, EventArgs e) =>
                                {
                                    this.txtMsgList.Invalidate(true);
                                }));
                        }
                        catch
                        {
                            pictureBox.Image = Resources.ImageError;
                            this.txtMsgList.InsertControl(pictureBox, int.Parse(textIndexs[i])+idx);
                        }                        
                    }

                    new MessageLocalOperation(LoginHelper.UserPath + frmMain.SIMPLERECORD, LoginHelper.UserPath + frmMain.MULTIRECORD)
                    .SaveReceivedMessage(pidCollection, nameCollection, sender, name, msgType, time, context, 
                    fileName,fontName, italic, bold, underline, strikeout, fontsize, fontcolor);

                    break;
            }
        }
        /// <summary>
        /// Intercepts the chosen send key only when the keystroke targets the input box; returning
        /// true consumes it so no line break is typed. Other keys and targets go to the base
        /// handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((keyData == this._sendkeys) && msg.HWnd == this.txtMsgSend.Handle)
            {
                //发送消息
                this.SendMsg();
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Applies the chatform theme: each toolbar button takes the image named by its attribute
        /// when it loads, otherwise keeps the designer image; then menu, strip, label, borders and
        /// buttons take colours from the base form's colour components.
        /// </summary>
        private void InitStyle()
        {
            XmlNode node = ReadThemeConfig("chatform");
            string attribute = ReadAttribute("Video", node);
            Image cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnVideo.Image = cur;

            attribute = ReadAttribute("Voice", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnVoice.Image = cur;

            attribute = ReadAttribute("SendFile", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnSendFile.Image = cur;

            attribute = ReadAttribute("Sms", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnSms.Image = cur;

            attribute = ReadAttribute("Invite", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnInvite.Image = cur;

            attribute = ReadAttribute("Font", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnFont.Image = cur;

            attribute = ReadAttribute("Faces", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnFaces.Image = cur;

            attribute = ReadAttribute("ScreenCut", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnScreenCut.Image = cur;

            attribute = ReadAttribute("SendPicture", node);
            cur = LoadImage(ImagePath + attribute);
            if (cur != null)
                btnSendPicture.Image = cur;


            this.menuStrip.BackColor = Color.FromArgb(MenuBackR, MenuBackG, MenuBackB);
            this.toolStripChat.BackColor = Color.FromArgb(StripButtonR, StripButtonG, StripButtonB);

            this.lblMembers.BorderStyle = BorderStyle.FixedSingle;
            this.lblMembers.BackColor = Color.FromArgb(StripButtonR, StripButtonG, StripButtonB);
            this.lblMembers.BorderColor = Color.FromArgb(BorderR, BorderG, BorderB);
            this.lblMembers.ForeColor = Color.FromArgb(ButtonForeR, ButtonForeG, ButtonForeB);

            this.txtMsgList.BorderColor = Color.FromArgb(BorderR, BorderG, BorderB);
            this.txtMsgSend.BorderColor = Color.FromArgb(BorderR, BorderG, BorderB);
            this.lvPersonList.BorderColor = Color.FromArgb(BorderR, BorderG, BorderB);

            this.btnRecord.BaseColor = Color.FromArgb(ButtonBackR, ButtonBackG, ButtonBackB);
            this.btnSendMsg.BaseColor = Color.FromArgb(ButtonBackR, ButtonBackG, ButtonBackB);
            this.btnCancel.BaseColor = Color.FromArgb(ButtonBackR, ButtonBackG, ButtonBackB);

            this.btnRecord.ForeColor = Color.FromArgb(ButtonForeR, ButtonForeG, ButtonForeB);
            this.btnSendMsg.ForeColor = Color.FromArgb(ButtonForeR, ButtonForeG, ButtonForeB);
            this.btnCancel.ForeColor = Color.FromArgb(ButtonForeR, ButtonForeG, ButtonForeB);
        }

        /// <summary>
        /// 从下方弹出
        /// </summary>
        public void ShowPopup()
        {
            // AnimateWindow plays a 200 ms upward slide and activates the window; base.Show then
            // marks the form visible.
            BasicForm.AnimateWindow(this.Handle, 200, AW_SLIDE | AW_ACTIVATE | AW_VER_NEGATIVE);
            base.Show();
        }

        private void ShowWindow()
        {
            // Shows the form without activating it, so focus stays where it was.
            ShowWindow(this.Handle, SW_SHOWNOACTIVATE);
        }

        /// <summary>
        /// 提示小气泡
        /// </summary>        
        public void ShowRegionTip(string TipText, Control ctr)
        {
            // Shows a read-only bubble with the given text, bordered in the theme colour and
            // anchored to the given control; SendMsg and SendFileMsg use it for send errors.
            RegionTip tips = new RegionTip();
            tips.BorderColor = Color.FromArgb(BorderR, BorderG, BorderB);
            tips.ReadOnly = true;
            tips.TipText = TipText;
            
            PopupControlHost.PopupControlHost host = new PopupControlHost.PopupControlHost(tips);
            host.Opacity = 1.0;
            host.ChangeRegion = true;

            host.Show(ctr);
        }
    }
}
