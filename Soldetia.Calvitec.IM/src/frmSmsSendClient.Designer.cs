namespace Soldetia.Calvitec.IM
{
    partial class frmSmsSendClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.smsSendClient = new Soldetia.SMSSend.SmsSendClient();
            this.SuspendLayout();
            //
            // smsSendClient
            //
            this.smsSendClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smsSendClient.Location = new System.Drawing.Point(0, 0);
            this.smsSendClient.Name = "smsSendClient";
            this.smsSendClient.Size = new System.Drawing.Size(550, 380);
            this.smsSendClient.TabIndex = 0;
            //
            // frmSmsSendClient
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 380);
            this.Controls.Add(this.smsSendClient);
            this.MaximizeBox = false;
            this.Name = "frmSmsSendClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发送手机短信";
            this.ResumeLayout(false);

        }

        #endregion

        private Soldetia.SMSSend.SmsSendClient smsSendClient;
    }
}
