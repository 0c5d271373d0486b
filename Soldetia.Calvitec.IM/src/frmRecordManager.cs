/*
 * Runs a history browser for chat records. The left tree picks a record category, the middle list
 * shows one row per contact for that category, and the lower rich text box shows the selected
 * contact's messages with inline face and picture images. Selecting a tree node calls
 * TreeNodeSelect, which rebuilds the list's columns and rows and then selects a row; that
 * selection fires ChatItemSelected, which uses the category text held in cmbType to choose
 * ShowSingleMsg or ShowMultiMsg. Rows for one-to-one and group chats come from per-user XML record
 * files read through XmlHelper and grouped by UserPID. The fields _defaultpid and _load carry an
 * optional preferred contact from the constructor to the first list fill, and every image shown
 * must be released through ReleaseImages before the record view is cleared or the form closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Common;
using Soldetia.Controls;
using Soldetia.Calvitec.IM.ListViewExt;
using Soldetia.Calvitec.IM.RichTextBoxExt;
using Soldetia.Calvitec.IM.Properties;

namespace Soldetia.Calvitec.IM
{
    public partial class frmRecordManager : Calvitec.IM.BasicForm
    {
        /// <summary>
        /// Stays true only while a default contact is still waiting to be selected. FormLoad clears
        /// it when no default was given, and TreeNodeSelect clears it after applying the default
        /// once; while it is false, every list refill selects the first row.
        /// </summary>
        private bool _load = true;
        public frmRecordManager()
        {
            // The designer controls must exist before the steps below touch them, and InitData
            // depends on the tree nodes created here to fill cmbType in the same order.
            InitializeComponent();
            InitStyle();
            InitData();
            // Handlers are attached last, so setting cmbShowType and filling cmbType during
            // construction reach none of them.
            InitEvents();
        }

        /// <summary>
        /// 加载默认记件管理条目
        /// </summary>
        /// <param name="DefaultPID"></param>
        public frmRecordManager(string DefaultPID)
            : this()
        {
            // Assigned after the chained constructor has finished. This still takes effect because
            // the value is only read in FormLoad and TreeNodeSelect, which first run from the Load
            // event; it may hold a single UserPID or several joined by commas.
            _defaultpid = DefaultPID;
        }

        #region 事件
        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvents()
        {
            // Load-time work runs here rather than in the constructor, so _defaultpid, which the
            // second constructor sets after construction, is already in place.
            this.Load += (sender, e) => { FormLoad(); };
            // Only buttons are dispatched, so clicks on the label or the show-type combo box in
            // the same strip are ignored; buttons are identified by their Name.
            toolStrip.ItemClicked += (sender, e) => { if (e.ClickedItem is System.Windows.Forms.ToolStripButton) ToolButtonClick(e.ClickedItem.Name); };
            tvMsgType.AfterSelect += (sender, e) => { TreeNodeSelect(e.Node.Text); };
            // cmbType holds the node texts in node order (see InitData), so its index maps
            // straight to a tree node, and the bounds check skips index -1. Together with
            // TreeNodeSelect setting cmbType.Text, this keeps the combo box and the tree on the
            // same category.
            cmbType.SelectedIndexChanged += (sender, e) => { if (cmbType.SelectedIndex >= 0 && cmbType.SelectedIndex < tvMsgType.Nodes.Count) tvMsgType.SelectedNode = tvMsgType.Nodes[cmbType.SelectedIndex]; };
            // The category passed on is read from cmbType's text, which TreeNodeSelect sets before
            // filling the list, so the detail view matches the category that built the rows.
            lvChatList.SelectedIndexChanged += (sender, e) => { ChatItemSelected(cmbType.Text); };
            // Stops animations and frees the images still hosted in the record box when the form
            // closes.
            this.FormClosed += (sender, e) => { ReleaseImages(); };
        }

        /// <summary>
        /// 初始化样式
        /// </summary>
        private void InitStyle()
        {
            // Each toolbar icon can be overridden from the RecordManager theme section; when
            // LoadImage returns null, the designer's embedded image is kept.
            XmlNode theme = ReadThemeConfig("RecordManager");
            string imageName = ReadAttribute("Export", theme);
            Image image = LoadImage(ImagePath + imageName);
            if (image != null) btnExport.Image = image;
            imageName = ReadAttribute("Delete", theme);
            image = LoadImage(ImagePath + imageName);
            if (image != null) btnDelRecord.Image = image;
            imageName = ReadAttribute("Message", theme);
            image = LoadImage(ImagePath + imageName);
            if (image != null) btnBeginChat.Image = image;
            imageName = ReadAttribute("Refresh", theme);
            image = LoadImage(ImagePath + imageName);
            if (image != null) btnRefresh.Image = image;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Index 1 selects the second entry of the designer's list for cmbShowType.
            this.cmbShowType.SelectedIndex = 1;
            foreach (TreeNode node in tvMsgType.Nodes)
            {
                // Items are added in tree order, which is the invariant the cmbType index handler
                // relies on.
                cmbType.Items.Add(node.Text);
            }
        }

        /// <summary>
        /// Optional contact to pre-select; it is matched against list item names, which are UserPID
        /// values.
        /// </summary>
        private string _defaultpid;//指定默认联系人
        /// <summary>
        /// Decides whether a default contact will be applied and makes sure a category is selected
        /// so that the list gets filled. With several comma-separated PIDs, setting index 1 in
        /// cmbType moves the tree to its second node through the SelectedIndexChanged handler, and
        /// that runs TreeNodeSelect for the group category.
        /// </summary>
        private void FormLoad()
        {
            if (string.IsNullOrEmpty(_defaultpid))
            {
                // No default contact was given, so from now on TreeNodeSelect falls back to
                // selecting the first row.
                this._load = false;
            }
            else
            {
                string[] pids = _defaultpid.Split(',');
                if (pids.Length > 1)
                {
                    cmbType.SelectedIndex = 1;
                }
            }
            // Windows的TreeView获得焦点时会选中第一个节点并触发AfterSelect,mono不会,这里照样选中
            if (tvMsgType.SelectedNode == null) tvMsgType.SelectedNode = tvMsgType.Nodes[0];
        }

        /// <summary>
        /// 功能按钮点击事件
        /// </summary>
        /// <param name="ButtonName">按钮名称</param>
        private void ToolButtonClick(string ButtonName)
        {
            // Only export and refresh have work attached here. Refresh reloads by passing
            // cmbType's text, the current category, back through TreeNodeSelect.
            switch (ButtonName)
            {
                case "btnExport"://导出
                    ExportRecord();
                    break;
                case "btnDelRecord"://删除
                    break;
                case "btnBeginChat"://会话
                    break;
                case "btnRefresh"://刷新
                    TreeNodeSelect(cmbType.Text);
                    break;
            }
        }

        /// <summary>
        /// 导出记录
        /// </summary>
        private void ExportRecord()
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = "文本文件(*.txt)|*.txt";
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                // The record box's Text is split at each newline into the lines passed to
                // FilePlus.UpdateTextContent.
                string[] contents = txtRecord.Text.Split('\n');
                FilePlus.UpdateTextContent(saveFile.FileName, contents);
            }
        }

        /// <summary>
        /// 左侧树节点选择事件
        /// </summary>
        /// <param name="nodeText"></param>
        private void TreeNodeSelect(string nodeText)
        {
            // Keeping cmbType.Text in step matters, because ChatItemSelected and refresh both read
            // the category from it.
            cmbType.Text = nodeText;
            // Each loader clears and rebuilds the list's columns and rows; a text that matches
            // none of the cases leaves the list as it was.
            switch (nodeText)
            {
                case "会话消息":
                    LoadSingleMsg();
                    break;
                case "多人会话":
                    LoadMultiMsg();
                    break;
                case "文件接收":
                    LoadFileRecord();
                    break;
                case "手机消息":
                    LoadMobileMsg();
                    break;
                case "系统广播":
                    LoadSysBroadcast();
                    break;
                case "消息提醒":
                    LoadCallMsg();
                    break;
            }

            // Selecting a row raises SelectedIndexChanged, which loads the record view for that
            // row.
            if (lvChatList.Items.Count > 0)
            {
                // For example, with _defaultpid "1001" and _load true, the row named 1001 is
                // selected if present, otherwise row 0. _load then turns false, so later refreshes
                // select row 0.
                if (!_load)
                {
                    lvChatList.Items[0].Selected = true;
                }
                else if (!string.IsNullOrEmpty(_defaultpid))
                {
                    if (lvChatList.Items.ContainsKey(_defaultpid))
                        lvChatList.Items[_defaultpid].Selected = true;
                    else
                        lvChatList.Items[0].Selected = true;
                    _load = false;
                }
                // Export, delete and chat are enabled only when the chosen category has at least
                // one row; the else branch disables them for an empty list.
                btnExport.Enabled = true;
                btnDelRecord.Enabled = true;
                btnBeginChat.Enabled = true;
            }
            else
            {
                btnExport.Enabled = false;
                btnDelRecord.Enabled = false;
                btnBeginChat.Enabled = false;
            }
        }

        /// <summary>
        /// 加载会话消息
        /// </summary>
        private void LoadSingleMsg()
        {
            // Clearing both items and columns means rows are rebuilt from scratch on every
            // selection or refresh.
            lvChatList.Items.Clear();
            lvChatList.Columns.Clear();

            ColumnHeader column = new ColumnHeader();
            column.Text = "联系人";
            column.Width = 100;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "最后对话时间";
            column.Width = 150;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "信息条数";
            column.Width = 100;
            lvChatList.Columns.Add(column);

            // Each User element under RecordList is one stored message, so rows are formed by
            // grouping elements that share a UserPID.
            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + frmMain.SIMPLERECORD, "RecordList");
            XmlNodeList nodes = xml.GetNodeList("User");
            foreach (XmlNode node in nodes)
            {
                // UserPID, UserName and Time must be present on every element, because a missing
                // attribute makes .Value throw on null.
                string userpid = node.Attributes["UserPID"].Value;
                string username = node.Attributes["UserName"].Value;
                string time = node.Attributes["Time"].Value;
                // For example, three elements for PID 1001 give one row with count 3 and the Time
                // of the third element. Later elements overwrite the time in document order, while
                // the display name comes from the first element.
                if (lvChatList.Items.ContainsKey(userpid))
                {
                    ListViewItem item = lvChatList.Items[userpid];
                    item.SubItems[1].Text = time;
                    item.SubItems[2].Text = (int.Parse(item.SubItems[2].Text) + 1).ToString();
                }
                else
                {
                    ListViewItem item = new ListViewItem(new string[] { userpid + "(" + username + ")", time, "1" });
                    // The Name serves as the lookup key for ContainsKey and the string indexer,
                    // and ShowSingleMsg reads it back to filter messages.
                    item.Name = userpid;
                    lvChatList.Items.Add(item);
                }
            }
            xml.Dispose();
        }

        /// <summary>
        /// 加载多人会话
        /// </summary>
        private void LoadMultiMsg()
        {
            // Uses the same grouping as LoadSingleMsg but over the group record file, with a wider
            // first column; rows are keyed by each element's UserPID attribute.
            lvChatList.Items.Clear();
            lvChatList.Columns.Clear();

            ColumnHeader column = new ColumnHeader();
            column.Text = "联系人";
            column.Width = 250;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "最后对话时间";
            column.Width = 150;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "信息条数";
            column.Width = 100;
            lvChatList.Columns.Add(column);

            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + frmMain.MULTIRECORD, "RecordList");
            XmlNodeList nodes = xml.GetNodeList("User");
            foreach (XmlNode node in nodes)
            {
                string userpid = node.Attributes["UserPID"].Value;
                string username = node.Attributes["UserName"].Value;
                string time = node.Attributes["Time"].Value;
                if (lvChatList.Items.ContainsKey(userpid))
                {
                    ListViewItem item = lvChatList.Items[userpid];
                    item.SubItems[1].Text = time;
                    item.SubItems[2].Text = (int.Parse(item.SubItems[2].Text) + 1).ToString();
                }
                else
                {
                    ListViewItem item = new ListViewItem(new string[] { userpid + "(" + username + ")", time, "1" });
                    item.Name = userpid;
                    lvChatList.Items.Add(item);
                }
            }
            xml.Dispose();
        }

        /// <summary>
        /// 加载文件接收
        /// </summary>
        private void LoadFileRecord()
        {
            // Builds only the column layout and adds no rows, so TreeNodeSelect leaves the toolbar
            // actions disabled for this category.
            lvChatList.Items.Clear();
            lvChatList.Columns.Clear();

            ColumnHeader column = new ColumnHeader();
            column.Text = "文件名";
            column.Width = 150;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "文件大小";
            column.Width = 150;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "发送人";
            column.Width = 100;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "发送时间";
            column.Width = 150;
            lvChatList.Columns.Add(column);
        }

        /// <summary>
        /// 加载系统广播
        /// </summary>
        private void LoadSysBroadcast()
        {
            // Builds the column layout only; no rows are added.
            lvChatList.Items.Clear();
            lvChatList.Columns.Clear();

            ColumnHeader column = new ColumnHeader();
            column.Text = "主题";
            column.Width = 300;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "接收时间";
            column.Width = 150;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "信息条数";
            column.Width = 100;
            lvChatList.Columns.Add(column);
        }

        /// <summary>
        /// 加载手机消息
        /// </summary>
        private void LoadMobileMsg()
        {
            // Builds the column layout only; no rows are added.
            lvChatList.Items.Clear();
            lvChatList.Columns.Clear();

            ColumnHeader column = new ColumnHeader();
            column.Text = "联系人";
            column.Width = 100;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "最后对话时间";
            column.Width = 150;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "信息条数";
            column.Width = 100;
            lvChatList.Columns.Add(column);
        }

        /// <summary>
        /// 加载消息提醒
        /// </summary>
        private void LoadCallMsg()
        {
            // Builds the column layout only; no rows are added.
            lvChatList.Items.Clear();
            lvChatList.Columns.Clear();

            ColumnHeader column = new ColumnHeader();
            column.Text = "主题";
            column.Width = 300;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "最后对话时间";
            column.Width = 150;
            lvChatList.Columns.Add(column);
            column = new ColumnHeader();
            column.Text = "信息条数";
            column.Width = 100;
            lvChatList.Columns.Add(column);
        }

        /// <summary>
        /// 聊天条目选择事件
        /// </summary>
        /// <param name="type">类型</param>
        private void ChatItemSelected(string type)
        {
            // Old images are stopped and disposed before the box is cleared, so animations from
            // the previous contact no longer raise frame events. Categories other than the two
            // chat kinds leave the box empty.
            ReleaseImages();
            this.txtRecord.Clear();
            switch (type)
            {
                case "会话消息":
                    ShowSingleMsg();
                    break;
                case "多人会话":
                    ShowMultiMsg();
                    break;
                case "文件接收":
                    break;
                case "手机消息":
                    break;
                case "系统广播":
                    break;
                case "消息提醒":
                    break;

            }
        }

        /// <summary>
        /// 显示会话消息
        /// </summary>
        private void ShowSingleMsg()
        {
            // Nothing is shown when no row is selected, which also covers selection changes that
            // leave the list with no selected row.
            if (lvChatList.SelectedItems.Count == 0) return;
            // The row Name is the contact's UserPID, as set by LoadSingleMsg.
            string selectpid = lvChatList.SelectedItems[0].Name;
            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + frmMain.SIMPLERECORD, "RecordList");
            XmlNodeList nodes = xml.GetNodeList("User");
            foreach (XmlNode node in nodes)
            {
                string userpid = node.Attributes["UserPID"].Value;
                // Every message element is scanned, and only those of the selected contact are
                // shown, in document order.
                if (userpid != selectpid) continue;
                string username = node.Attributes["UserName"].Value;
                string time = node.Attributes["Time"].Value;
                string type = node.Attributes["Type"].Value;
                string filepath = node.Attributes["FilePath"].Value;
                string message = node.InnerText;
                // Direction 0 marks a message written by the logged-in user; any other value is
                // treated as coming from the contact.
                int Direction = int.Parse(node.Attributes["Direction"].Value);
                //表情文件须位于Face目录内
                string fontfamilyname = (node.Attributes["FontFamilyName"] == null ? "宋体" : node.Attributes["FontFamilyName"].Value);
                // Optional style flags default to off. FontSize defaults to 10, FontFamilyName to
                // 宋体, and FontColor to 0 before conversion through ColorHelper.RGB.
                bool italic = (node.Attributes["Italic"] != null && bool.Parse(node.Attributes["Italic"].Value));
                bool bold = (node.Attributes["Bold"] != null && bool.Parse(node.Attributes["Bold"].Value));
                bool underline = (node.Attributes["Underline"] != null && bool.Parse(node.Attributes["Underline"].Value));
                bool strikeout = (node.Attributes["Strikeout"] != null && bool.Parse(node.Attributes["Strikeout"].Value));
                float fontsize = (node.Attributes["FontSize"] == null ? 10 : float.Parse(node.Attributes["FontSize"].Value));
                Color fontcolor = new ColorHelper().RGB(int.Parse(node.Attributes["FontColor"] == null ? "0" : node.Attributes["FontColor"].Value));

                string conheader = "";
                // The header names whoever wrote the message: the logged-in user for outgoing
                // messages, the contact otherwise. It ends with a newline so the body starts on
                // its own line.
                if (Direction == 0)
                {
                    conheader = LoginHelper.UserPid + "(" + LoginHelper.UserName + ") " + time + '\n';
                }
                else
                {
                    conheader = userpid + "(" + username + ") " + time + '\n';
                }
                // Headers use a fixed 9-point font, green for the user's own messages and blue for
                // the contact's, on white.
                Font txtfont = new Font("宋体", 9, FontStyle.Regular);
                if (Direction == 0)
                {
                    this.txtRecord.AppendText(conheader, txtfont, Color.Green, Color.White);
                }
                else
                {
                    this.txtRecord.AppendText(conheader, txtfont, Color.Blue, Color.White);
                }
                // Body text switches to the stored message font.
                txtfont = FontHelper.GetFont(fontfamilyname, italic, bold, underline, strikeout, fontsize);
                // Face markers have the form <face?name>. Text before each marker is appended, the
                // marker becomes an inline picture, and the loop continues on the rest. For
                // example, "hi<face?smile.gif>yo" appends "hi", then takes 15 - 6 = 9 characters
                // from index 6, giving "smile.gif", and leaves "yo" for the final append.
                while (message.IndexOf("<face?") >= 0)
                {
                    string tempch = message.Substring(0, message.IndexOf("<face?"));
                    message = message.Substring(message.IndexOf("<face?"));
                    this.txtRecord.AppendText(tempch, txtfont, fontcolor, Color.White);
                    // The length formula relies on the marker now sitting at index 0 and on the
                    // first '>' closing it.
                    string facename = message.Substring(message.IndexOf("<face?") + 6, message.IndexOf('>') - 6);
                    PictureBox pic = new PictureBox();
                    pic.SizeMode = PictureBoxSizeMode.AutoSize;
                    pic.BackColor = txtRecord.BackColor;
                    // GetFacePath returns null for names that resolve outside the face folder, and
                    // those also get the error image.
                    string facepath = GetFacePath(facename);
                    Image img = facepath == null ? null : Image.FromFile(facepath);
                    if (img != null)
                        pic.Image = img;
                    else
                        pic.Image = Resources.ImageError;
                    this.txtRecord.InsertControl(pic);
                    // Registers the image with ImageAnimator, so animated images call
                    // ImageFrameChanged on each frame; ReleaseImages undoes this.
                    System.Drawing.ImageAnimator.Animate(pic.Image, ImageFrameChanged);
                    message = message.Substring(message.IndexOf('>') + 1);
                }
                // Type 2 carries pictures and type 3 a file. Both are placed after any face
                // markers and before the text that follows the last marker.
                if (type == "2")
                {
                    //显示图片信息
                    string[] picPath = filepath.Split('*');
                    // FilePath holds one or more picture paths joined by '*', and each path gets
                    // its own picture box.
                    for (int i = 0; i < picPath.Length; i++)
                    {
                        MyPictureBox pic = new MyPictureBox();
                        pic.SizeMode = PictureBoxSizeMode.AutoSize;
                        pic.BackColor = txtRecord.BackColor;
                        Image img = null;
                        if (System.IO.File.Exists(picPath[i]))
                            img = Image.FromFile(picPath[i]);
                        // A path not found as given is retried under the user's photo folder; if
                        // both are missing, the error image is shown.
                        if (img != null)
                            pic.Image = img;
                        else
                        {
                            //如果预览缓冲目录无文件，则判断便情缓冲目录是否存在文件
                            string photoPath = LoginHelper.UserPath + frmMain.USERPHOTO + picPath[i];
                            if (System.IO.File.Exists(photoPath))
                                img = Image.FromFile(photoPath);
                            if (img != null)
                                pic.Image = img;
                            else
                                pic.Image = Resources.ImageError;
                        }
                        this.txtRecord.InsertControl(pic);
                        System.Drawing.ImageAnimator.Animate(pic.Image, ImageFrameChanged);
                    }
                }
                else if (type == "3")
                {
                    // A file appears as a black bracketed tag holding the stored path.
                    this.txtRecord.AppendText("[文件：" + filepath + "]", txtfont, Color.Black, Color.White);
                }
                // The text after the last face marker closes the message. It is indented by two
                // spaces and ends with a newline, so the next header starts on a fresh line.
                this.txtRecord.AppendText("  " + message + '\n', txtfont, fontcolor, Color.White);
            }
            xml.Dispose();
        }

        /// <summary>
        /// 显示多人会话
        /// </summary>
        private void ShowMultiMsg()
        {
            // Follows the same flow as ShowSingleMsg over the group record file, with rows keyed
            // by UserPID and each message naming its own Sender.
            if (lvChatList.SelectedItems.Count == 0) return;
            string selectpid = lvChatList.SelectedItems[0].Name;
            XmlHelper xml = new XmlHelper(LoginHelper.UserPath + frmMain.MULTIRECORD, "RecordList");
            XmlNodeList nodes = xml.GetNodeList("User");
            foreach (XmlNode node in nodes)
            {
                string userpid = node.Attributes["UserPID"].Value;
                if (userpid != selectpid) continue;
                string username = node.Attributes["UserName"].Value;
                string time = node.Attributes["Time"].Value;
                string type = node.Attributes["Type"].Value;
                string filepath = node.Attributes["FilePath"].Value;
                string message = node.InnerText;
                // Sender and SenderName are required here in addition to the attributes
                // ShowSingleMsg reads; Direction is not read.
                string sender = node.Attributes["Sender"].Value;
                string sendername = node.Attributes["SenderName"].Value;
                string fontfamilyname = (node.Attributes["FontFamilyName"] == null ? "宋体" : node.Attributes["FontFamilyName"].Value);
                bool italic = (node.Attributes["Italic"] != null && bool.Parse(node.Attributes["Italic"].Value));
                bool bold = (node.Attributes["Bold"] != null && bool.Parse(node.Attributes["Bold"].Value));
                bool underline = (node.Attributes["Underline"] != null && bool.Parse(node.Attributes["Underline"].Value));
                bool strikeout = (node.Attributes["Strikeout"] != null && bool.Parse(node.Attributes["Strikeout"].Value));
                float fontsize = (node.Attributes["FontSize"] == null ? 10 : float.Parse(node.Attributes["FontSize"].Value));
                Color fontcolor = new ColorHelper().RGB(int.Parse(node.Attributes["FontColor"] == null ? "0" : node.Attributes["FontColor"].Value));
                Font txtfont = new Font("宋体", 9, FontStyle.Regular);

                // The header color depends on whether the sender is the logged-in user: green for
                // the user's own messages, blue for everyone else.
                if (sender == LoginHelper.UserPid)
                {
                    this.txtRecord.AppendText(sender + "(" + sendername + ") " + time + '\n', txtfont, Color.Green, Color.White);
                }
                else
                {
                    this.txtRecord.AppendText(sender + "(" + sendername + ") " + time + '\n', txtfont, Color.Blue, Color.White);
                }
                txtfont = FontHelper.GetFont(fontfamilyname, italic, bold, underline, strikeout, fontsize);
                while (message.IndexOf("<face?") >= 0)
                {
                    string tempch = message.Substring(0, message.IndexOf("<face?"));
                    message = message.Substring(message.IndexOf("<face?"));
                    this.txtRecord.AppendText(tempch, txtfont, fontcolor, Color.White);
                    string facename = message.Substring(message.IndexOf("<face?") + 6, message.IndexOf('>') - 6);
                    PictureBox pic = new PictureBox();
                    pic.SizeMode = PictureBoxSizeMode.AutoSize;
                    pic.BackColor = txtRecord.BackColor;
                    string facepath = GetFacePath(facename);
                    Image img = facepath == null ? null : Image.FromFile(facepath);
                    if (img != null)
                        pic.Image = img;
                    else
                        pic.Image = Resources.ImageError;
                    this.txtRecord.InsertControl(pic);
                    System.Drawing.ImageAnimator.Animate(pic.Image, ImageFrameChanged);
                    message = message.Substring(message.IndexOf('>') + 1);
                }
                // Type 2 here holds a single picture path with no photo-folder retry; a missing
                // file shows the error image.
                if (type == "2")
                {
                    //显示图片信息
                    PictureBox pic = new PictureBox();
                    pic.SizeMode = PictureBoxSizeMode.AutoSize;
                    pic.BackColor = txtRecord.BackColor;
                    Image img = null;
                    if (System.IO.File.Exists(filepath))
                        img = Image.FromFile(filepath);
                    if (img != null)
                        pic.Image = img;
                    else
                        pic.Image = Resources.ImageError;
                    this.txtRecord.InsertControl(pic);
                    System.Drawing.ImageAnimator.Animate(pic.Image, ImageFrameChanged);
                }
                else if (type == "3")
                {
                    this.txtRecord.AppendText("[文件：" + filepath + "]", txtfont, Color.Black, Color.White);
                }
                // The closing text is drawn in black, while the text before face markers uses the
                // stored font color.
                this.txtRecord.AppendText("  " + message + '\n', txtfont, Color.Black, Color.White);
            }
            xml.Dispose();
        }

        /// <summary>
        /// 动画表情或图片换帧时重绘记录框
        /// </summary>
        private void ImageFrameChanged(object sender, EventArgs e)
        {
            // Invalidating with children included repaints the hosted picture boxes, so the next
            // frame gets drawn.
            txtRecord.Invalidate(true);
        }

        /// <summary>
        /// 停止记录框中表情和图片的动画并释放它们(换显示另一会话和关闭窗体时)
        /// </summary>
        private void ReleaseImages()
        {
            // ToList takes a snapshot because disposing a child control removes it from the
            // Controls collection being enumerated; only PictureBox children are affected.
            foreach (PictureBox pic in txtRecord.Controls.OfType<PictureBox>().ToList())
            {
                // The handler is unregistered before the image is disposed, so ImageAnimator stops
                // raising frame events for it.
                System.Drawing.ImageAnimator.StopAnimate(pic.Image, ImageFrameChanged);
                pic.Image.Dispose();
                pic.Dispose();
            }
        }

        /// <summary>
        /// 获取表情文件完整路径，不在Face目录内时返回null
        /// </summary>
        /// <param name="facename">表情文件名</param>
        private string GetFacePath(string facename)
        {
            // Both paths are made absolute, so segments such as .. inside facename are resolved
            // before the prefix comparison.
            string baseDir = System.IO.Path.GetFullPath(FilePlus.ApplicationPath() + frmChatForm.FACE);
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, facename));
            // For example, a name like ..\x.gif resolves to a path above the face folder, fails
            // the prefix test and returns null. The comparison ignores case.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }
        #endregion
    }
}
