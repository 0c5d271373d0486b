namespace Soldetia.Calvitec.IM
{
    partial class frmLogin
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUserName = new Soldetia.Controls.TextBoxExt();
            this.txtUserPassword = new Soldetia.Controls.TextBoxExt();
            this.cbSavePassword = new System.Windows.Forms.CheckBox();
            this.lkForgetPassword = new System.Windows.Forms.LinkLabel();
            this.lkSetConfig = new System.Windows.Forms.LinkLabel();
            this.btnSubmit = new Soldetia.Calvitec.IM.ButtonExt.ButtonExt();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRegist = new Soldetia.Calvitec.IM.ButtonExt.ButtonExt();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(18, 40);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(103, 104);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(163, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "用户名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(163, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "密\u3000码：";
            // 
            // txtUserName
            // 
            this.txtUserName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtUserName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserName.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserName.Location = new System.Drawing.Point(163, 58);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 19);
            this.txtUserName.TabIndex = 0;
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtUserPassword.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtUserPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserPassword.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserPassword.Location = new System.Drawing.Point(163, 111);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.PasswordChar = '*';
            this.txtUserPassword.Size = new System.Drawing.Size(180, 19);
            this.txtUserPassword.TabIndex = 1;
            // 
            // cbSavePassword
            // 
            this.cbSavePassword.AutoSize = true;
            this.cbSavePassword.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbSavePassword.Location = new System.Drawing.Point(163, 139);
            this.cbSavePassword.Name = "cbSavePassword";
            this.cbSavePassword.Size = new System.Drawing.Size(70, 16);
            this.cbSavePassword.TabIndex = 3;
            this.cbSavePassword.Text = "记住密码";
            this.cbSavePassword.UseVisualStyleBackColor = true;
            // 
            // lkForgetPassword
            // 
            this.lkForgetPassword.AutoSize = true;
            this.lkForgetPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkForgetPassword.Location = new System.Drawing.Point(18, 213);
            this.lkForgetPassword.Name = "lkForgetPassword";
            this.lkForgetPassword.Size = new System.Drawing.Size(53, 12);
            this.lkForgetPassword.TabIndex = 10;
            this.lkForgetPassword.TabStop = true;
            this.lkForgetPassword.Text = "忘记密码";
            this.lkForgetPassword.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // lkSetConfig
            // 
            this.lkSetConfig.AutoSize = true;
            this.lkSetConfig.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkSetConfig.Location = new System.Drawing.Point(77, 213);
            this.lkSetConfig.Name = "lkSetConfig";
            this.lkSetConfig.Size = new System.Drawing.Size(65, 12);
            this.lkSetConfig.TabIndex = 11;
            this.lkSetConfig.TabStop = true;
            this.lkSetConfig.Text = "服务器设置";
            this.lkSetConfig.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(268, 166);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 30);
            this.btnSubmit.TabIndex = 6;
            this.btnSubmit.Text = "登 录";
            this.btnSubmit.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(500, 600);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 12);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(165, 166);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(75, 30);
            this.btnRegist.TabIndex = 6;
            this.btnRegist.Text = "注 册";
            this.btnRegist.UseVisualStyleBackColor = true;
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(397, 240);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.lkSetConfig);
            this.Controls.Add(this.lkForgetPassword);
            this.Controls.Add(this.cbSavePassword);
            this.Controls.Add(this.txtUserPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picLogo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星桥客服";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Soldetia.Controls.TextBoxExt txtUserName;
        private Soldetia.Controls.TextBoxExt txtUserPassword;
        private System.Windows.Forms.CheckBox cbSavePassword;
        private System.Windows.Forms.LinkLabel lkForgetPassword;
        private System.Windows.Forms.LinkLabel lkSetConfig;
        private Soldetia.Calvitec.IM.ButtonExt.ButtonExt btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private Soldetia.Calvitec.IM.ButtonExt.ButtonExt btnRegist;
    }
}
