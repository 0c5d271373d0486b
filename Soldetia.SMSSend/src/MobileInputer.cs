/*
 * A fixed-size dialog asking for one mobile number: OK or Enter stores the trimmed text in Number
 * and returns DialogResult.OK, while Cancel or Escape leaves Number unchanged.
 */
using System;
using System.Windows.Forms;

namespace Soldetia.SMSSend {
    /// <summary>
    /// 单个手机号码输入框
    /// </summary>
    public partial class MobileInputer : Form {

        #region 内部变量定义
        private string _number = string.Empty;
        #endregion

        #region 公开属性设置区
        /// <summary>
        /// 输入的手机号码，取消时为空
        /// </summary>
        public string Number {
            get { return _number; }
        }
        #endregion

        #region 构造区
        public MobileInputer() {
            InitializeComponent();
            btnOK.Click += new EventHandler(btnOK_Click);
        }
        #endregion

        #region 事件处理区
        private void btnOK_Click(object sender, EventArgs e) {
            // Whitespace-only input still returns OK with an empty Number, so callers must check
            // for that.
            _number = txtNumber.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
