/*
 * A modal dialog for choosing when an SMS is sent: at once, after some minutes or hours, or at a
 * set time. The caller sets DefaultType plus AfterSpan or DefineTime before showing it. Load
 * checks the matching option and fills its control, and OK writes the checked option back into the
 * same properties for the caller to read.
 */
using System;
using System.Windows.Forms;
using Soldetia.SMSInterface;

namespace Soldetia.SMSSend {
    /// <summary>
    /// 短信发送时间选择框
    /// </summary>
    public partial class SendTimeSelect : Form {

        #region 内部变量定义
        private SendTimeType _defaulttype = SendTimeType.Immediate;
        private int _afterspan = 0;
        private DateTime _definetime = DateTime.MinValue;
        #endregion

        #region 公开属性设置区
        /// <summary>
        /// 发送时间类型
        /// </summary>
        public SendTimeType DefaultType {
            get { return _defaulttype; }
            set { _defaulttype = value; }
        }

        /// <summary>
        /// 延时发送的分钟数或小时数
        /// </summary>
        public int AfterSpan {
            get { return _afterspan; }
            set { _afterspan = value; }
        }

        /// <summary>
        /// 定时发送的时间
        /// </summary>
        public DateTime DefineTime {
            get { return _definetime; }
            set { _definetime = value; }
        }
        #endregion

        #region 构造区
        public SendTimeSelect() {
            InitializeComponent();
            Load += new EventHandler(SendTimeSelect_Load);
            btnOK.Click += new EventHandler(btnOK_Click);
        }
        #endregion

        #region 事件处理区
        private void SendTimeSelect_Load(object sender, EventArgs e) {
            switch (_defaulttype) {
                case SendTimeType.AfterMinutes:
                    rbAfterMinutes.Checked = true;
                    // AfterSpan must be 1 to 59 here, or 1 to 72 in the hours case below, because
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside its range;
                    // the default 0 would throw.
                    nudMinutes.Value = _afterspan;
                    break;
                case SendTimeType.AfterHours:
                    rbAfterHours.Checked = true;
                    nudHours.Value = _afterspan;
                    break;
                case SendTimeType.DefineTime:
                    rbDefineTime.Checked = true;
                    // DefineTime must be set first, because DateTimePicker.Value throws for dates
                    // before its MinDate and the default DateTime.MinValue is such a date.
                    dtpDefineTime.Value = _definetime;
                    break;
                default:
                    rbImmediate.Checked = true;
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // 未选中的项恢复为默认值
            _defaulttype = SendTimeType.Immediate;
            // For example, checking hours with 3 gives AfterHours, 3 and MinValue, so no stale
            // value from another option survives.
            _afterspan = 0;
            _definetime = DateTime.MinValue;
            if (rbAfterMinutes.Checked) {
                _defaulttype = SendTimeType.AfterMinutes;
                _afterspan = (int)nudMinutes.Value;
            }
            else if (rbAfterHours.Checked) {
                _defaulttype = SendTimeType.AfterHours;
                _afterspan = (int)nudHours.Value;
            }
            else if (rbDefineTime.Checked) {
                _defaulttype = SendTimeType.DefineTime;
                _definetime = dtpDefineTime.Value;
            }
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
