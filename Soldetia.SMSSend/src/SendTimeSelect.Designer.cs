namespace Soldetia.SMSSend {
    partial class SendTimeSelect {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.rbImmediate = new System.Windows.Forms.RadioButton();
            this.rbAfterMinutes = new System.Windows.Forms.RadioButton();
            this.rbAfterHours = new System.Windows.Forms.RadioButton();
            this.rbDefineTime = new System.Windows.Forms.RadioButton();
            this.nudMinutes = new System.Windows.Forms.NumericUpDown();
            this.nudHours = new System.Windows.Forms.NumericUpDown();
            this.dtpDefineTime = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).BeginInit();
            this.SuspendLayout();
            //
            // rbImmediate
            //
            this.rbImmediate.AutoSize = true;
            this.rbImmediate.Location = new System.Drawing.Point(12, 12);
            this.rbImmediate.Name = "rbImmediate";
            this.rbImmediate.Size = new System.Drawing.Size(71, 16);
            this.rbImmediate.TabIndex = 0;
            this.rbImmediate.TabStop = true;
            this.rbImmediate.Text = "即时发送";
            this.rbImmediate.UseVisualStyleBackColor = true;
            //
            // rbAfterMinutes
            //
            this.rbAfterMinutes.AutoSize = true;
            this.rbAfterMinutes.Location = new System.Drawing.Point(12, 40);
            this.rbAfterMinutes.Name = "rbAfterMinutes";
            this.rbAfterMinutes.Size = new System.Drawing.Size(83, 16);
            this.rbAfterMinutes.TabIndex = 1;
            this.rbAfterMinutes.Text = "分钟后发送";
            this.rbAfterMinutes.UseVisualStyleBackColor = true;
            //
            // nudMinutes
            //
            this.nudMinutes.Location = new System.Drawing.Point(110, 38);
            this.nudMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.nudMinutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMinutes.Name = "nudMinutes";
            this.nudMinutes.Size = new System.Drawing.Size(60, 21);
            this.nudMinutes.TabIndex = 2;
            this.nudMinutes.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            //
            // rbAfterHours
            //
            this.rbAfterHours.AutoSize = true;
            this.rbAfterHours.Location = new System.Drawing.Point(12, 68);
            this.rbAfterHours.Name = "rbAfterHours";
            this.rbAfterHours.Size = new System.Drawing.Size(83, 16);
            this.rbAfterHours.TabIndex = 3;
            this.rbAfterHours.Text = "小时后发送";
            this.rbAfterHours.UseVisualStyleBackColor = true;
            //
            // nudHours
            //
            this.nudHours.Location = new System.Drawing.Point(110, 66);
            this.nudHours.Maximum = new decimal(new int[] {
            72,
            0,
            0,
            0});
            this.nudHours.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHours.Name = "nudHours";
            this.nudHours.Size = new System.Drawing.Size(60, 21);
            this.nudHours.TabIndex = 4;
            this.nudHours.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // rbDefineTime
            //
            this.rbDefineTime.AutoSize = true;
            this.rbDefineTime.Location = new System.Drawing.Point(12, 96);
            this.rbDefineTime.Name = "rbDefineTime";
            this.rbDefineTime.Size = new System.Drawing.Size(71, 16);
            this.rbDefineTime.TabIndex = 5;
            this.rbDefineTime.Text = "定时发送";
            this.rbDefineTime.UseVisualStyleBackColor = true;
            //
            // dtpDefineTime
            //
            this.dtpDefineTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpDefineTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDefineTime.Location = new System.Drawing.Point(110, 94);
            this.dtpDefineTime.Name = "dtpDefineTime";
            this.dtpDefineTime.Size = new System.Drawing.Size(130, 21);
            this.dtpDefineTime.TabIndex = 6;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(84, 128);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(165, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // SendTimeSelect
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(252, 162);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dtpDefineTime);
            this.Controls.Add(this.rbDefineTime);
            this.Controls.Add(this.nudHours);
            this.Controls.Add(this.rbAfterHours);
            this.Controls.Add(this.nudMinutes);
            this.Controls.Add(this.rbAfterMinutes);
            this.Controls.Add(this.rbImmediate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendTimeSelect";
            this.ShowInTaskbar = false;
            this.Text = "发送时间";
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHours)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbImmediate;
        private System.Windows.Forms.RadioButton rbAfterMinutes;
        private System.Windows.Forms.RadioButton rbAfterHours;
        private System.Windows.Forms.RadioButton rbDefineTime;
        private System.Windows.Forms.NumericUpDown nudMinutes;
        private System.Windows.Forms.NumericUpDown nudHours;
        private System.Windows.Forms.DateTimePicker dtpDefineTime;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
