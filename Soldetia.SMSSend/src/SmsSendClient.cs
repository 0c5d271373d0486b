/*
 * A WinForms user control for writing a text message, building a list of recipient numbers, giving
 * each one a send time, and sending to the checked rows on a background worker. On Load it
 * restores the last saved message and fills the list from SmsList, or from the single number and
 * name properties. Only after that does it subscribe its handlers, so the public properties must
 * be set before the control loads. Each row carries a SendTime in its Tag, and _smscollection maps
 * each number to its 1-based row, which the add and delete handlers keep in step. Send validates
 * the input, disables itself and starts the worker; the worker updates row status through Invoke,
 * enables Continue to lock the form, and saves the message. Continue resets the statuses and
 * unlocks the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Soldetia.SMSInterface;
using System.IO;
using Soldetia.Common;

namespace Soldetia.SMSSend {
    /// <summary>
    /// Most public properties are write-only setters marked Browsable, so they can be set in the
    /// designer; the values are read only inside the control.
    /// </summary>
    public class SmsSendClient : UserControl {

        #region 常量定义
        /// <summary>
        /// 即时发送
        /// </summary>
        private const string DEFAULTSENDTIME = "即时发送";
        /// <summary>
        /// 等待发送
        /// </summary>
        private const string SEND_WAIT = "等待发送";
        /// <summary>
        /// 短信发送中
        /// </summary>
        private const string SEND_ING = "发送中";
        /// <summary>
        /// 短信发送成功！
        /// </summary>
        private const string SEND_SUCCESS = "发送成功";
        /// <summary>
        /// 短信发送失败！
        /// </summary>
        private const string SEND_FALSE = "发送失败";
        /// <summary>
        /// Minimum number of minutes ahead that a scheduled send must be.
        /// </summary>
        private const uint _minspan = 30;
        #endregion
        
        #region 内部变量定义
        /// <summary>
        /// Passed as MemberCode to the SMSContent built for every recipient in SendSms.
        /// </summary>
        private string _membercode;//短信发送人
        /// <summary>
        /// Set trimmed by MemberName. It fills an empty txtSign and is sent as both MemberName and
        /// Sender.
        /// </summary>
        private string _defaultsign;//默认签名
        /// <summary>
        /// Passed with _port to SendMessage for each recipient.
        /// </summary>
        private string _ip;
        private string _mobilephonenumber = "asdf";
        private string _receiverName = "asdf";
        /// <summary>
        /// Read only once, in Load: keys become numbers and values become names. Changes after Load
        /// do not reach the list.
        /// </summary>
        private SortedList<string, string> _smsList = new SortedList<string, string>();
        /// <summary>
        /// Stays 0 unless Port is set before sending.
        /// </summary>
        private int _port = 0;
        /// <summary>
        /// Read only in Load, to pre-check the signature box; setting AutoSign later has no visible
        /// effect.
        /// </summary>
        private bool _autosign = true;
        /// <summary>
        /// Lives beside the executable. Load reads it, and the worker overwrites it after each send
        /// run.
        /// </summary>
        private string LASTCONTEXT = Application.StartupPath +@"/lsms.ini";
        /// <summary>
        /// Maps each number to its 1-based row number, the value shown in column 0. Keys must be
        /// unique because SortedList.Add throws ArgumentException on a duplicate key.
        /// </summary>
        private SortedList<string, int> _smscollection = new SortedList<string, int>();
        #endregion

        #region 公开属性设置区
        /// <summary>
        /// 发送人账号
        /// </summary>
        [Browsable(true), Category("SmsSendClient"), Description("短信发送人帐号")]
        public string MemberCode {
            set { _membercode = value; }
        }

        /// <summary>
        /// 发送人签名
        /// </summary>
        [Browsable(true), Category("SmsSendClient"), Description("短信发送人签名")]
        public string MemberName {
            // Trim on a null value throws NullReferenceException.
            set { _defaultsign = value.Trim(); }
        }

        /// <summary>
        /// 接收人手机号码n列表
        /// </summary>
        public SortedList<string, string> SmsList {
            get {
                return _smsList;
            }
            set {
                // Stores the caller's list itself rather than a copy. Only its contents at Load
                // time are used.
                _smsList = value;
            }
        }

        /// <summary>
        /// 接收人姓名
        /// </summary>
        public string ReceiverName {
            get {
                return _receiverName;
            }
            set {
                _receiverName = value;
            }
        }

        /// <summary>
        /// 接收人手号码
        /// </summary>
        public string Mobilephonenumber {
            get {
                return _mobilephonenumber;
            }
            set {
                _mobilephonenumber = value;
            }
        }
        /// <summary>
        /// 短信发送服务器点IP地址
        /// </summary>
        [Browsable(true), Category("SmsSendClient"), Description("短信发送服务器地址")]
        public string SmsIP {
            set { _ip = value; }
        }

        /// <summary>
        /// 短信发送服务器端口
        /// </summary>
        [Browsable(true), Category("SmsSendClient"), Description("短信发送服务器端口")]
        public int Port {
            set { _port = value; }
        }

        /// <summary>
        /// 自动添加短信签名
        /// </summary>
        [Browsable(true), Category("SmsSendClient"), Description("是否自动添加短信签名")]
        public bool AutoSign {
            set { _autosign = value; }
        }
        #endregion

        #region 本地属性设置区
        /// <summary>
        /// Builds the text that is sent. With the signature enabled, "Hi" and "Sig" become
        /// "Hi[Sig]". SendSms reads it for every recipient.
        /// </summary>
        private string SmsContext {
            // Reads controls, so it must run on the UI thread, which is why SendSms fetches it
            // through Invoke.
            get {
                if (cbAutoSign.Checked)
                    return txtSMSContext.Text.Trim() + "[" + txtSign.Text.Trim() + "]";
                else
                    return txtSMSContext.Text.Trim();
            }
        }
        #endregion

        #region 构造区
        /// <summary>
        /// Only Load is subscribed here. The other handlers are wired at the end of Load, after the
        /// initial text and rows are in place.
        /// </summary>
        public SmsSendClient() {
            InitializeComponent();
            //
            Load += new EventHandler(SmsSendClient_Load);
        }
        #endregion

        #region 事件处理区
        private void SmsSendClient_Load(object sender, EventArgs e) {
            // Checks by name that ImeMode defines OnHalf before assigning it.
            if (Enum.IsDefined(typeof(ImeMode), "OnHalf"))
                this.ImeMode = ImeMode.OnHalf;
            //
            btnContinue.Enabled = false;
            // Calls the handler directly because CheckedChanged is only subscribed further down,
            // so setting Checked here would not fill txtSign with the default signature.
            if (_autosign) {
                // Setting Checked raises no event yet, because CheckedChanged is subscribed only
                // at the end of this method.
                this.cbAutoSign.Checked = true;
                cbAutoSign_CheckedChanged(cbAutoSign, null);
            }

            //*****************添加系统的lsms.ini内容
            if (File.Exists(LASTCONTEXT)) {
                // The lines are added to txtSMSContext one after another by the loop below.
                System.Collections.IList lines = Common.FilePlus.GetLinesFromTextFile(LASTCONTEXT);
                for (int i = 0; i < lines.Count; i++) {
                    // Each stored line is appended without a line break between lines.
                    txtSMSContext.AppendText(lines[i].ToString());
                }
            }

            //*****************手机号码载入
            if (SmsList.Count > 0) {
                // Keys[i] and Values[i] pair up by position, and SortedList keys are unique, so
                // InsertToList never meets a duplicate among them.
                for (int i = 0; i < SmsList.Count; i++) {
                    InsertToList(SmsList.Keys[i].ToString(), SmsList.Values[i].ToString());
                }
            }
            else {
                // With an empty SmsList, exactly one row is created from the single-recipient
                // properties.
                InsertToList(Mobilephonenumber, ReceiverName);
            }
            //*****************
            txtSMSContext.TextChanged += new EventHandler(txtSMSContext_TextChanged);
            cbAutoSign.CheckedChanged += new EventHandler(cbAutoSign_CheckedChanged);
            // The split button's main click and its menu item share one handler.
            btnAddNumbers.ButtonClick += new EventHandler(mIAddSimpleNumber_Click);
            mIAddSimpleNumber.Click += new EventHandler(mIAddSimpleNumber_Click);
            mIAddOtherNumbers.Click += new EventHandler(mIAddOtherNumbers_Click);
            btnDelNumber.Click += new EventHandler(btnDelNumber_Click);
            btnDelAllNumber.Click += new EventHandler(btnDelAllNumber_Click);
            lvNumberList.MouseDoubleClick += new MouseEventHandler(lvNumberList_MouseDoubleClick);

            btnContinue.Click += new EventHandler(btnContinue_Click);
            // This subscription drives the locked and unlocked states of the whole form.
            btnContinue.EnabledChanged += new EventHandler(btnContinue_EnabledChanged);
            btnSend.Click += new EventHandler(btnSend_Click);
            // Only DoWork is handled, so the worker's finishing steps run at the end of DoWork
            // itself.
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
        }

        /// <summary>
        /// Length counts UTF-16 characters of the trimmed text.
        /// </summary>
        private void txtSMSContext_TextChanged(object sender, EventArgs e) {
            // Counts the trimmed message only, without the signature.
            lblContextLength.Text = string.Format("共 {0} 个文字", this.txtSMSContext.Text.Trim().Length);
        }

        /// <summary>
        /// Also called directly from Load with a null EventArgs, which this handler never reads.
        /// </summary>
        private void cbAutoSign_CheckedChanged(object sender, EventArgs e) {
            // Unchecking disables the box but keeps its text; SmsContext ignores the text while
            // the box is unchecked.
            this.txtSign.Enabled = this.cbAutoSign.Checked;
            // Fills in the default only when the box is empty, so a signature the user typed is
            // kept.
            if (txtSign.Enabled && (this.txtSign.Text.Trim()==string.Empty)&&(!string.IsNullOrEmpty(_defaultsign)))
                this.txtSign.Text = _defaultsign;
        }

        private void mIAddSimpleNumber_Click(object sender, EventArgs e) {
            // Shown modally, so the number is read only after the dialog closes.
            MobileInputer inputForm = new MobileInputer();
            inputForm.StartPosition = FormStartPosition.Manual;
            inputForm.Location = PointToScreen(lvNumberList.Location);
            //
            inputForm.ShowDialog(this);
            //
            if (string.IsNullOrEmpty(inputForm.Number)) return;
            // An existing number is only selected and scrolled to, which keeps the map free of
            // duplicate keys.
            if (_smscollection.ContainsKey(inputForm.Number)) {
                PositionItem(_smscollection[inputForm.Number]);
            }
            else
                InsertToList(inputForm.Number, "");
        }

        private void mIAddOtherNumbers_Click(object sender, EventArgs e) {

        }

        private void btnDelNumber_Click(object sender, EventArgs e) {
            // MultiSelect is off, so at most one row is selected.
            if (lvNumberList.SelectedItems.Count == 0) return;
            // The row object stays usable after removal, so its number can still be read below.
            ListViewItem selitem = lvNumberList.SelectedItems[0];
            lvNumberList.Items.Remove(selitem);
            // Runs after the row is removed, so Index already reflects the new order. Column 0 and
            // the map are renumbered to stay 1-based and contiguous. For example, deleting row 2
            // of 4 turns rows 3 and 4 into 2 and 3.
            if (_smscollection.ContainsKey(selitem.SubItems[1].Text)) {
                _smscollection.Remove(selitem.SubItems[1].Text);
                // Visits every remaining row, so rows before the deleted one are rewritten with
                // the same values.
                foreach (ListViewItem lvi in lvNumberList.Items) {
                    lvi.SubItems[0].Text = (lvi.Index + 1).ToString();
                    if (_smscollection.ContainsKey(lvi.SubItems[1].Text))
                        _smscollection[lvi.SubItems[1].Text] = lvi.Index + 1;
                }
            }
        }

        private void btnDelAllNumber_Click(object sender, EventArgs e) {
            // Clearing both keeps the map in step with the list, so the next InsertToList numbers
            // from 1 again.
            lvNumberList.Items.Clear();
            _smscollection.Clear();
        }

        private void lvNumberList_MouseDoubleClick(object sender, MouseEventArgs e) {
            // Only a left double-click on an actual row opens the time dialog.
            if (e.Button != MouseButtons.Left) return;
            ListViewItem selitem = lvNumberList.GetItemAt(e.X, e.Y);
            if (selitem == null) return;
            // The dialog is pre-filled with the row's current schedule, taken from its Tag.
            SendTime sendTime = (SendTime)selitem.Tag;
            SendTimeSelect timeForm = new SendTimeSelect();
            timeForm.DefaultType = sendTime.Type;
            timeForm.AfterSpan = sendTime.TimeSpan;
            timeForm.DefineTime = sendTime.Time;
            timeForm.StartPosition = FormStartPosition.Manual;
            timeForm.Location = this.PointToScreen(lvNumberList.Location);
            //
            timeForm.ShowDialog(this);
            //
            if (timeForm.DialogResult == DialogResult.OK) {
                // The row's tag and column text change only on OK; cancelling keeps the previous
                // schedule.
                SendTime newsendtime = new SendTime(timeForm.DefaultType, timeForm.AfterSpan, timeForm.DefineTime);
                // Column 3 shows the schedule as text. For example, AfterMinutes with a span of 15
                // shows "15分钟后", and a DefineTime value is written as "yyyy-MM-dd HH:mm".
                switch (timeForm.DefaultType) {
                    case  SendTimeType.Immediate:
                        selitem.SubItems[3].Text = DEFAULTSENDTIME;
                        break;
                    case SendTimeType.AfterMinutes:
                        selitem.SubItems[3].Text = timeForm.AfterSpan.ToString() + "分钟后";
                        break;
                    case SendTimeType.AfterHours:
                        selitem.SubItems[3].Text = timeForm.AfterSpan.ToString() + "小时后";
                        break;
                    case SendTimeType.DefineTime:
                        selitem.SubItems[3].Text = timeForm.DefineTime.ToString("yyyy-MM-dd HH:mm");
                        break;
                }
                // The Tag holds the schedule that the worker hands to SendSms.
                selitem.Tag = newsendtime;

            }
        }


        /// <summary>
        /// Resets every row's status to waiting, and disabling Continue re-enables editing through
        /// EnabledChanged.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e) {
            // Runs on the UI thread, so SetResult is called directly with each row's 0-based
            // Index.
            foreach (ListViewItem lvi in lvNumberList.Items) {
                SetResult(lvi.Index, SEND_WAIT);
            }
            btnContinue.Enabled = false;
        }
        /// <summary>
        /// After any change to Continue's Enabled state, Send is in the opposite state, and the
        /// text, signature box, toolbar and list are editable only while Continue is disabled.
        /// </summary>
        private void btnContinue_EnabledChanged(object sender, EventArgs e) {
            this.btnSend.Enabled = !btnContinue.Enabled;
            this.txtSMSContext.ReadOnly = btnContinue.Enabled;
            this.cbAutoSign.Enabled = !btnContinue.Enabled;
            this.toolStrip.Enabled = !btnContinue.Enabled;
            this.lvNumberList.Enabled = !btnContinue.Enabled;
        }
        private void btnSend_Click(object sender, EventArgs e) {
            // Whitespace-only text counts as empty.
            if (this.txtSMSContext.Text.Trim() == string.Empty) {
                MessageBox.Show("短信内容不能为空！", "短信发送", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtSMSContext.Focus();
                return;
            }
            else if (this.cbAutoSign.Checked && (this.txtSign.Text.Trim() == string.Empty)) {
                MessageBox.Show("签名不能为空！", "短信发送", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtSign.Focus();
                return;
            }

            // Only checked rows are counted and validated. The first row scheduled too soon stops
            // the send and is selected.
            int selected = 0;
            foreach (ListViewItem lvi in lvNumberList.Items) {
                if (!lvi.Checked) continue;
                selected++;
                SendTime sendTime = (SendTime)lvi.Tag;
                // Immediate and relative schedules are not checked against _minspan; only fixed
                // times are.
                if (sendTime.Type == SendTimeType.DefineTime) {
                    // Reads the scheduled time back from the column text written as "yyyy-MM-dd
                    // HH:mm" in the double-click handler, so that column format and this parse
                    // must stay in step. For example, at 10:00 a row set to 10:20 gives 20
                    // minutes, which is under _minspan, so the send is refused.
                    DateTime dt = DateTime.Parse(lvi.SubItems[3].Text);
                    // A time in the past gives a negative span, which is also refused.
                    TimeSpan ts = dt - System.DateTime.Now;
                    if (ts.TotalMinutes < _minspan) {
                        MessageBox.Show("定时发送时间至少要" + _minspan + "分钟后！","短信发送",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        // Converts the 0-based ListView index to the 1-based form PositionItem
                        // expects.
                        this.PositionItem(lvi.Index+1);
                        return;
                    }
                }
            }
            // Rows that exist but are all unchecked count as none.
            if (selected == 0) {
                MessageBox.Show("短信接收号码至少要有一个！", "短信发送", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else {
                // Disabled here so Send cannot be clicked again while the worker is busy, since
                // RunWorkerAsync throws InvalidOperationException on a busy worker.
                btnSend.Enabled = false;
                backgroundWorker.RunWorkerAsync();
            }
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            // Runs on a thread-pool thread, so the list, its rows and the controls are read and
            // changed on the UI thread through Invoke; only the sending itself runs here.
            foreach (ListViewItem lvi in (ArrayList)Invoke(new Func<ArrayList>(() => new ArrayList(lvNumberList.Items)))) {
                if (!(bool)Invoke(new Func<bool>(() => lvi.Checked))) continue;
                string telephonenumber = lvi.SubItems[1].Text;
                string receivername = lvi.SubItems[2].Text;
                SendTime sendTime = (SendTime)lvi.Tag;
                // The index is read at send time and used for every status update of this row.
                int id = (int)Invoke(new Func<int>(() => lvi.Index));
                // The row shows the sending status before the blocking send call starts.
                Invoke(new Action<int, string>(SetResult), id, SEND_ING);
                // SendSms returns 1 when SendMessage returns normally and 0 on any exception, so
                // each row shows only success or failure.
                if (SendSms(sendTime, _membercode, _defaultsign, receivername, telephonenumber)==1)
                    Invoke(new Action<int, string>(SetResult), id, SEND_SUCCESS);
                else
                    Invoke(new Action<int, string>(SetResult), id, SEND_FALSE);
            }
            // Enabling Continue raises EnabledChanged, which disables Send, the toolbar and the
            // list and makes the text read-only until Continue is clicked.
            Invoke(new MethodInvoker(() => this.btnContinue.Enabled = true));
            // Saves the trimmed message to lsms.ini, which Load reads back on the next start.
            Soldetia.Common.FilePlus.UpdateTextContent(LASTCONTEXT, (string)Invoke(new Func<string>(() => txtSMSContext.Text.Trim())));
            // WorkerSupportsCancellation is set in InitializeComponent, so this call does not
            // throw.
            backgroundWorker.CancelAsync();
        }

        #endregion

        #region 函数定义区
        /// <summary>
        /// index is 1-based, matching column 0 and the map. A value past the item count is ignored.
        /// </summary>
        private void PositionItem(int index) {
            // For example, with 3 rows, index 3 selects Items[2] and index 4 returns without doing
            // anything.
            if (this.lvNumberList.Items.Count < index) return;
            // With MultiSelect off, selecting this row deselects the previously selected one.
            this.lvNumberList.Items[index - 1].Selected = true;
            lvNumberList.Items[index - 1].EnsureVisible();
        }
        #endregion

        #region 本地函数定义
        /// <summary>
        /// 添加单号码到列表
        /// </summary>
        /// <param name="number"></param>
        /// <param name="receiverName"></param>
        public void InsertToList(string number, string receiverName) {
            // The 1-based row number is both shown in column 0 and stored in _smscollection.
            int index = this.lvNumberList.Items.Count + 1;
            // The columns are number, phone, name, send time and status, matching the SubItems
            // indexes 0 to 4 used elsewhere. For example, a third row starts as "3", number, name,
            // "即时发送", "等待发送".
            string[] cols = { index.ToString(), number, receiverName, DEFAULTSENDTIME, SEND_WAIT };
            //
            ListViewItem lvi = new ListViewItem(cols);
            this.lvNumberList.Items.Add(lvi);
            lvi.Selected = true;
            // New rows are checked, so they are included in the next send.
            lvi.Checked = true;
            // Every row gets a SendTime tag here, which the double-click, send and worker code
            // cast without checking.
            lvi.Tag = new SendTime(SendTimeType.Immediate, 0, DateTime.MinValue);
            lvi.EnsureVisible();
            // Runs after the row is added. Callers avoid duplicates: the add handler checks
            // ContainsKey first, and Load's numbers come from unique SortedList keys.
            _smscollection.Add(number, index);
        }

        /// <summary>
        /// index is the 0-based ListView index, unlike PositionItem. The text goes into the status
        /// column, SubItems[4].
        /// </summary>
        private void SetResult(int index, string result) {
            // Indexes outside the list are ignored.
            if (index < 0 || index >= lvNumberList.Items.Count) return;
            lvNumberList.Items[index].SubItems[4].Text = result;
        }

        /// <summary>
        /// 返回短信发送是否成功
        /// </summary> 
        /// <param name="sendTime">短信发送时间</param>
        /// <param name="memberCode">会员代号</param>
        /// <param name="memberName">默认签名</param>
        /// <param name="receiver">接收姓名</param>
        /// <param name="number">接收号码</param>
         private int SendSms(SendTime sendTime, string memberCode, string memberName, string receiver, string number) {
             // A new SMSContent is built for each recipient and sent on the worker thread.
             ISMSContent content = new SMSContent();
             content.MemberCode = memberCode;
             content.MemberName = memberName;
             content.Receiver = receiver;
             // The signature passed in comes from _defaultsign (the MemberName property), not from
             // the edited txtSign text, which only appears in the message body.
             content.Sender = memberName;
             // SendSms runs on the worker thread, so the message and signature are read on the UI
             // thread through Invoke.
             content.SMSContents = (string)Invoke(new Func<string>(() => this.SmsContext));
             content.SMSReceived = number;
             content.OrderCode = "";
             content.OrderType = "个人短信";
             content.SmsSendTime = sendTime;
             // Any exception from SendMessage is swallowed, and only 0 is reported to the caller.
             try {
                 content.SendMessage(_ip, _port);
                 return 1;
             }
             catch {
                 return 0;
             }
         }
         #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Child controls are disposed by base.Dispose; this releases only the components
            // container.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmsSendClient));
            this.txtSMSContext = new System.Windows.Forms.TextBox();
            this.lblContextLength = new System.Windows.Forms.Label();
            this.cbAutoSign = new System.Windows.Forms.CheckBox();
            this.txtSign = new System.Windows.Forms.TextBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnAddNumbers = new System.Windows.Forms.ToolStripSplitButton();
            this.mIAddSimpleNumber = new System.Windows.Forms.ToolStripMenuItem();
            this.mIAddOtherNumbers = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelNumber = new System.Windows.Forms.ToolStripButton();
            this.btnDelAllNumber = new System.Windows.Forms.ToolStripButton();
            this.label2 = new System.Windows.Forms.Label();
            this.lvNumberList = new System.Windows.Forms.ListView();
            this.chIndex = new System.Windows.Forms.ColumnHeader();
            this.chNumber = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chSendTime = new System.Windows.Forms.ColumnHeader();
            this.chState = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            //
            // txtSMSContext
            //
            this.txtSMSContext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSMSContext.Location = new System.Drawing.Point(0, 17);
            this.txtSMSContext.MaxLength = 1000;
            this.txtSMSContext.Multiline = true;
            this.txtSMSContext.Name = "txtSMSContext";
            this.txtSMSContext.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSMSContext.Size = new System.Drawing.Size(550, 125);
            this.txtSMSContext.TabIndex = 0;
            //
            // lblContextLength
            //
            this.lblContextLength.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblContextLength.Location = new System.Drawing.Point(0, 0);
            this.lblContextLength.Name = "lblContextLength";
            this.lblContextLength.Size = new System.Drawing.Size(100, 22);
            this.lblContextLength.TabIndex = 1;
            this.lblContextLength.Text = "共 0 个文字";
            this.lblContextLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cbAutoSign
            //
            this.cbAutoSign.AutoSize = true;
            this.cbAutoSign.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbAutoSign.Location = new System.Drawing.Point(125, 0);
            this.cbAutoSign.Name = "cbAutoSign";
            this.cbAutoSign.Size = new System.Drawing.Size(84, 22);
            this.cbAutoSign.TabIndex = 2;
            this.cbAutoSign.Text = "自动加签名";
            this.cbAutoSign.UseVisualStyleBackColor = true;
            //
            // txtSign
            //
            this.txtSign.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtSign.Enabled = false;
            this.txtSign.Location = new System.Drawing.Point(209, 0);
            this.txtSign.Name = "txtSign";
            this.txtSign.Size = new System.Drawing.Size(100, 21);
            this.txtSign.TabIndex = 3;
            //
            // toolStrip
            //
            this.toolStrip.BackColor = System.Drawing.Color.CornflowerBlue;
            this.toolStrip.CanOverflow = false;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddNumbers,
            this.btnDelNumber,
            this.btnDelAllNumber});
            this.toolStrip.Location = new System.Drawing.Point(3, 17);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(544, 25);
            this.toolStrip.TabIndex = 4;
            this.toolStrip.Text = "toolStrip1";
            //
            // btnAddNumbers
            //
            this.btnAddNumbers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddNumbers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mIAddSimpleNumber,
            this.mIAddOtherNumbers});
            this.btnAddNumbers.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNumbers.Image")));
            this.btnAddNumbers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddNumbers.Name = "btnAddNumbers";
            this.btnAddNumbers.Size = new System.Drawing.Size(69, 22);
            this.btnAddNumbers.Text = "添加号码";
            //
            // mIAddSimpleNumber
            //
            this.mIAddSimpleNumber.Name = "mIAddSimpleNumber";
            this.mIAddSimpleNumber.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mIAddSimpleNumber.Size = new System.Drawing.Size(152, 22);
            this.mIAddSimpleNumber.Text = "单个号码";
            //
            // mIAddOtherNumbers
            //
            this.mIAddOtherNumbers.Name = "mIAddOtherNumbers";
            this.mIAddOtherNumbers.Size = new System.Drawing.Size(152, 22);
            this.mIAddOtherNumbers.Text = "从系统载入";
            this.mIAddOtherNumbers.Visible = false;
            //
            // btnDelNumber
            //
            this.btnDelNumber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelNumber.Image = ((System.Drawing.Image)(resources.GetObject("btnDelNumber.Image")));
            this.btnDelNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelNumber.Name = "btnDelNumber";
            this.btnDelNumber.Size = new System.Drawing.Size(33, 22);
            this.btnDelNumber.Text = "删除";
            //
            // btnDelAllNumber
            //
            this.btnDelAllNumber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelAllNumber.Image = ((System.Drawing.Image)(resources.GetObject("btnDelAllNumber.Image")));
            this.btnDelAllNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelAllNumber.Name = "btnDelAllNumber";
            this.btnDelAllNumber.Size = new System.Drawing.Size(57, 22);
            this.btnDelAllNumber.Text = "全部删除";
            //
            // label2
            //
            this.label2.BackColor = System.Drawing.Color.CornflowerBlue;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(550, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "在此输入短信内容：(注：发送内容最多70个汉字或180个英文字母, 超长时自动分段发送。)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lvNumberList
            //
            this.lvNumberList.CheckBoxes = true;
            this.lvNumberList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chIndex,
            this.chNumber,
            this.chName,
            this.chSendTime,
            this.chState});
            this.lvNumberList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvNumberList.FullRowSelect = true;
            this.lvNumberList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvNumberList.HideSelection = false;
            this.lvNumberList.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lvNumberList.Location = new System.Drawing.Point(3, 42);
            this.lvNumberList.MultiSelect = false;
            this.lvNumberList.Name = "lvNumberList";
            this.lvNumberList.Size = new System.Drawing.Size(544, 137);
            this.lvNumberList.TabIndex = 6;
            this.lvNumberList.UseCompatibleStateImageBehavior = false;
            this.lvNumberList.View = System.Windows.Forms.View.Details;
            //
            // chIndex
            //
            this.chIndex.Text = "序号";
            this.chIndex.Width = 40;
            //
            // chNumber
            //
            this.chNumber.Text = "手机号码";
            this.chNumber.Width = 100;
            //
            // chName
            //
            this.chName.Text = "姓名";
            this.chName.Width = 100;
            //
            // chSendTime
            //
            this.chSendTime.Text = "发送时间";
            this.chSendTime.Width = 120;
            //
            // chState
            //
            this.chState.Text = "发送状态";
            this.chState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.txtSMSContext);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(550, 142);
            this.panel1.TabIndex = 7;
            //
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel2.Controls.Add(this.txtSign);
            this.panel2.Controls.Add(this.cbAutoSign);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblContextLength);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 142);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(550, 22);
            this.panel2.TabIndex = 8;
            //
            // label1
            //
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(100, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 22);
            this.label1.TabIndex = 4;
            //
            // groupBox1
            //
            this.groupBox1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.groupBox1.Controls.Add(this.lvNumberList);
            this.groupBox1.Controls.Add(this.toolStrip);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(550, 182);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "短信发送";
            //
            // btnContinue
            //
            this.btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinue.Location = new System.Drawing.Point(373, 6);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.TabIndex = 10;
            this.btnContinue.Text = "继续发送";
            this.btnContinue.UseVisualStyleBackColor = true;
            //
            // btnSend
            //
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(454, 6);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 11;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            //
            // panel3
            //
            this.panel3.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel3.Controls.Add(this.btnContinue);
            this.panel3.Controls.Add(this.btnSend);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 346);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(550, 34);
            this.panel3.TabIndex = 12;
            //
            // backgroundWorker
            //
            this.backgroundWorker.WorkerSupportsCancellation = true;
            //
            // SmsSendClient
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(550, 380);
            this.Name = "SmsSendClient";
            this.Size = new System.Drawing.Size(550, 380);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox txtSMSContext;
        private System.Windows.Forms.Label lblContextLength;
        private System.Windows.Forms.CheckBox cbAutoSign;
        private System.Windows.Forms.TextBox txtSign;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSplitButton btnAddNumbers;
        private System.Windows.Forms.ToolStripMenuItem mIAddSimpleNumber;
        private System.Windows.Forms.ToolStripMenuItem mIAddOtherNumbers;
        private System.Windows.Forms.ToolStripButton btnDelNumber;
        private System.Windows.Forms.ToolStripButton btnDelAllNumber;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// CheckBoxes marks which rows are sent, and MultiSelect is off, so the delete handler
        /// reads only SelectedItems[0].
        /// </summary>
        private System.Windows.Forms.ListView lvNumberList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ColumnHeader chIndex;
        private System.Windows.Forms.ColumnHeader chNumber;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chSendTime;
        private System.Windows.Forms.ColumnHeader chState;
        /// <summary>
        /// Created with WorkerSupportsCancellation set, and its DoWork is subscribed in Load.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        #endregion
        #endregion
    }
}
