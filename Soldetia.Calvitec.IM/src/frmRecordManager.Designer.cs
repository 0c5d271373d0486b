namespace Soldetia.Calvitec.IM
{
    partial class frmRecordManager
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRecordManager));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("会话消息", 0, 0);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("多人会话", 1, 1);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("文件接收", 2, 2);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("系统广播", 3, 3);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("手机消息", 4, 4);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("消息提醒", 5, 5);
            this.menuStripTop = new System.Windows.Forms.MenuStrip();
            this.mIFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mIExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mIExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mIOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.mIBeginChat = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mIDelRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mIFirstPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mIProviousPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mINextPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mILastPage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new Soldetia.Calvitec.IM.ToolStripExt.ToolStripExt();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnDelRecord = new System.Windows.Forms.ToolStripButton();
            this.btnBeginChat = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmbShowType = new System.Windows.Forms.ToolStripComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvMsgType = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblType = new LabelExt();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lvChatList = new Soldetia.Calvitec.IM.ListViewExt.ListViewExt();
            this.pnlTools = new System.Windows.Forms.Panel();
            this.txtContext = new System.Windows.Forms.TextBox();
            this.txtContact = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRecord = new Soldetia.Calvitec.IM.RichTextBoxExt.RichTextBoxExt();
            this.menuStripTop.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnlTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripTop
            // 
            this.menuStripTop.AutoSize = false;
            this.menuStripTop.BackColor = System.Drawing.Color.Transparent;
            this.menuStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIFile,
            this.mIOperation});
            this.menuStripTop.Location = new System.Drawing.Point(3, 24);
            this.menuStripTop.Name = "menuStripTop";
            this.menuStripTop.Size = new System.Drawing.Size(796, 20);
            this.menuStripTop.TabIndex = 2;
            // 
            // mIFile
            // 
            this.mIFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIExport,
            this.toolStripSeparator1,
            this.mIExit});
            this.mIFile.Name = "mIFile";
            this.mIFile.Size = new System.Drawing.Size(59, 16);
            this.mIFile.Text = "文件(&F)";
            // 
            // mIExport
            // 
            this.mIExport.Name = "mIExport";
            this.mIExport.Size = new System.Drawing.Size(112, 22);
            this.mIExport.Text = "导出(&O)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(109, 6);
            // 
            // mIExit
            // 
            this.mIExit.Name = "mIExit";
            this.mIExit.Size = new System.Drawing.Size(112, 22);
            this.mIExit.Text = "退出(&X)";
            // 
            // mIOperation
            // 
            this.mIOperation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIBeginChat,
            this.toolStripSeparator2,
            this.mIDelRecord,
            this.toolStripSeparator3,
            this.mIFirstPage,
            this.mIProviousPage,
            this.mINextPage,
            this.mILastPage});
            this.mIOperation.Name = "mIOperation";
            this.mIOperation.Size = new System.Drawing.Size(59, 16);
            this.mIOperation.Text = "操作(&P)";
            // 
            // mIBeginChat
            // 
            this.mIBeginChat.Name = "mIBeginChat";
            this.mIBeginChat.Size = new System.Drawing.Size(118, 22);
            this.mIBeginChat.Text = "发起会话";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(115, 6);
            // 
            // mIDelRecord
            // 
            this.mIDelRecord.Name = "mIDelRecord";
            this.mIDelRecord.Size = new System.Drawing.Size(118, 22);
            this.mIDelRecord.Text = "删除";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(115, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // mIFirstPage
            // 
            this.mIFirstPage.Name = "mIFirstPage";
            this.mIFirstPage.Size = new System.Drawing.Size(118, 22);
            this.mIFirstPage.Text = "首页";
            this.mIFirstPage.Visible = false;
            // 
            // mIProviousPage
            // 
            this.mIProviousPage.Name = "mIProviousPage";
            this.mIProviousPage.Size = new System.Drawing.Size(118, 22);
            this.mIProviousPage.Text = "上一页";
            this.mIProviousPage.Visible = false;
            // 
            // mINextPage
            // 
            this.mINextPage.Name = "mINextPage";
            this.mINextPage.Size = new System.Drawing.Size(118, 22);
            this.mINextPage.Text = "下一页";
            this.mINextPage.Visible = false;
            // 
            // mILastPage
            // 
            this.mILastPage.Name = "mILastPage";
            this.mILastPage.Size = new System.Drawing.Size(118, 22);
            this.mILastPage.Text = "尾页";
            this.mILastPage.Visible = false;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip.DefaultImageProvider = this.toolStrip;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip.ImageSize = Soldetia.Calvitec.IM.ToolStripExt.ImageSize.Medium;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExport,
            this.btnDelRecord,
            this.btnBeginChat,
            this.btnRefresh,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.cmbShowType});
            this.toolStrip.Location = new System.Drawing.Point(3, 44);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(796, 31);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.UseUnknownImageSizeIcon = false;
            // 
            // btnExport
            // 
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(57, 28);
            this.btnExport.Text = "导出";
            // 
            // btnDelRecord
            // 
            this.btnDelRecord.Image = ((System.Drawing.Image)(resources.GetObject("btnDelRecord.Image")));
            this.btnDelRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelRecord.Name = "btnDelRecord";
            this.btnDelRecord.Size = new System.Drawing.Size(57, 28);
            this.btnDelRecord.Text = "删除";
            // 
            // btnBeginChat
            // 
            this.btnBeginChat.Image = ((System.Drawing.Image)(resources.GetObject("btnBeginChat.Image")));
            this.btnBeginChat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBeginChat.Name = "btnBeginChat";
            this.btnBeginChat.Size = new System.Drawing.Size(57, 28);
            this.btnBeginChat.Text = "会话";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(57, 28);
            this.btnRefresh.Text = "刷新";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(41, 28);
            this.toolStripLabel1.Text = "显示：";
            // 
            // cmbShowType
            // 
            this.cmbShowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShowType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbShowType.Items.AddRange(new object[] {
            "全部",
            "最近7天"});
            this.cmbShowType.Name = "cmbShowType";
            this.cmbShowType.Size = new System.Drawing.Size(121, 31);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.MenuBar;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(3, 75);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvMsgType);
            this.splitContainer1.Panel1.Controls.Add(this.lblType);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(796, 446);
            this.splitContainer1.SplitterDistance = 155;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 4;
            // 
            // tvMsgType
            // 
            this.tvMsgType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvMsgType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvMsgType.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvMsgType.FullRowSelect = true;
            this.tvMsgType.HideSelection = false;
            this.tvMsgType.ImageIndex = 0;
            this.tvMsgType.ImageList = this.imageList;
            this.tvMsgType.ItemHeight = 25;
            this.tvMsgType.Location = new System.Drawing.Point(5, 35);
            this.tvMsgType.Name = "tvMsgType";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "tnSingleMsg";
            treeNode1.SelectedImageIndex = 0;
            treeNode1.Text = "会话消息";
            treeNode2.ImageIndex = 1;
            treeNode2.Name = "tnMultiMsg";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "多人会话";
            treeNode3.ImageIndex = 2;
            treeNode3.Name = "tnFileReceive";
            treeNode3.SelectedImageIndex = 2;
            treeNode3.Text = "文件接收";
            treeNode4.ImageIndex = 3;
            treeNode4.Name = "tnSysReport";
            treeNode4.SelectedImageIndex = 3;
            treeNode4.Text = "系统广播";
            treeNode5.ImageIndex = 4;
            treeNode5.Name = "tnMobileMsg";
            treeNode5.SelectedImageIndex = 4;
            treeNode5.Text = "手机消息";
            treeNode6.ImageIndex = 5;
            treeNode6.Name = "tnMsgCall";
            treeNode6.SelectedImageIndex = 5;
            treeNode6.Text = "消息提醒";
            this.tvMsgType.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6});
            this.tvMsgType.SelectedImageIndex = 0;
            this.tvMsgType.ShowLines = false;
            this.tvMsgType.ShowPlusMinus = false;
            this.tvMsgType.ShowRootLines = false;
            this.tvMsgType.Size = new System.Drawing.Size(150, 408);
            this.tvMsgType.TabIndex = 1;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "1.png");
            this.imageList.Images.SetKeyName(1, "2.png");
            this.imageList.Images.SetKeyName(2, "3.png");
            this.imageList.Images.SetKeyName(3, "4.png");
            this.imageList.Images.SetKeyName(4, "6.png");
            this.imageList.Images.SetKeyName(5, "7.png");
            // 
            // lblType
            // 
            this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblType.BackColor = System.Drawing.SystemColors.MenuBar;
            this.lblType.BorderColor = System.Drawing.Color.Black;
            this.lblType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblType.Location = new System.Drawing.Point(5, 5);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(150, 30);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "消息类型";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lvChatList);
            this.splitContainer2.Panel1.Controls.Add(this.pnlTools);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtRecord);
            this.splitContainer2.Size = new System.Drawing.Size(636, 446);
            this.splitContainer2.SplitterDistance = 216;
            this.splitContainer2.SplitterWidth = 5;
            this.splitContainer2.TabIndex = 0;
            // 
            // lvChatList
            // 
            this.lvChatList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvChatList.BorderColor = System.Drawing.SystemColors.ControlText;
            this.lvChatList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvChatList.FullRowSelect = true;
            this.lvChatList.HeadColor = System.Drawing.SystemColors.Control;
            this.lvChatList.Location = new System.Drawing.Point(0, 40);
            this.lvChatList.Name = "lvChatList";
            this.lvChatList.OwnerDraw = true;
            this.lvChatList.RowBackColor2 = System.Drawing.Color.AliceBlue;
            this.lvChatList.SelectedColor = System.Drawing.SystemColors.MenuHighlight;
            this.lvChatList.Size = new System.Drawing.Size(631, 176);
            this.lvChatList.TabIndex = 1;
            this.lvChatList.UseCompatibleStateImageBehavior = false;
            this.lvChatList.View = System.Windows.Forms.View.Details;
            // 
            // pnlTools
            // 
            this.pnlTools.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTools.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlTools.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTools.Controls.Add(this.txtContext);
            this.pnlTools.Controls.Add(this.txtContact);
            this.pnlTools.Controls.Add(this.cmbType);
            this.pnlTools.Controls.Add(this.button1);
            this.pnlTools.Controls.Add(this.label3);
            this.pnlTools.Controls.Add(this.label2);
            this.pnlTools.Controls.Add(this.label1);
            this.pnlTools.Location = new System.Drawing.Point(0, 5);
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new System.Drawing.Size(631, 31);
            this.pnlTools.TabIndex = 0;
            // 
            // txtContext
            // 
            this.txtContext.Location = new System.Drawing.Point(375, 4);
            this.txtContext.Name = "txtContext";
            this.txtContext.Size = new System.Drawing.Size(67, 21);
            this.txtContext.TabIndex = 5;
            // 
            // txtContact
            // 
            this.txtContact.Location = new System.Drawing.Point(242, 4);
            this.txtContact.Name = "txtContact";
            this.txtContact.Size = new System.Drawing.Size(67, 21);
            this.txtContact.TabIndex = 3;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(65, 4);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(121, 20);
            this.cmbType.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(462, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "查找";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(315, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "会话内容：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(193, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "联系人：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查找位置：";
            // 
            // txtRecord
            // 
            this.txtRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecord.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecord.BorderColor = System.Drawing.SystemColors.ControlText;
            this.txtRecord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecord.HiglightColor = Soldetia.Calvitec.IM.RichTextBoxExt.RtfColor.White;
            this.txtRecord.Location = new System.Drawing.Point(0, 0);
            this.txtRecord.Name = "txtRecord";
            this.txtRecord.ReadOnly = true;
            this.txtRecord.Size = new System.Drawing.Size(631, 222);
            this.txtRecord.TabIndex = 0;
            this.txtRecord.Text = "";
            this.txtRecord.TextColor = Soldetia.Calvitec.IM.RichTextBoxExt.RtfColor.Black;
            // 
            // frmRecordManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 524);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStripTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "frmRecordManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "消息管理器";
            this.menuStripTop.ResumeLayout(false);
            this.menuStripTop.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.pnlTools.ResumeLayout(false);
            this.pnlTools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripTop;
        private System.Windows.Forms.ToolStripMenuItem mIFile;
        private System.Windows.Forms.ToolStripMenuItem mIOperation;
        private System.Windows.Forms.ToolStripMenuItem mIExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mIExit;
        private System.Windows.Forms.ToolStripMenuItem mIBeginChat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mIDelRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mIFirstPage;
        private System.Windows.Forms.ToolStripMenuItem mIProviousPage;
        private System.Windows.Forms.ToolStripMenuItem mINextPage;
        private System.Windows.Forms.ToolStripMenuItem mILastPage;
        private Soldetia.Calvitec.IM.ToolStripExt.ToolStripExt toolStrip;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripButton btnDelRecord;
        private System.Windows.Forms.ToolStripButton btnBeginChat;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cmbShowType;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private Soldetia.Calvitec.IM.ListViewExt.ListViewExt lvChatList;
        private System.Windows.Forms.Panel pnlTools;
        private Soldetia.Calvitec.IM.RichTextBoxExt.RichTextBoxExt txtRecord;
        private System.Windows.Forms.TreeView tvMsgType;
        private LabelExt lblType;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtContext;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtContact;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList;
    }
}
