namespace Soldetia.Calvitec.IM.PopupControlHost
{
    partial class RegionTip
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.txtTip = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtTip
            // 
            this.txtTip.BackColor = System.Drawing.SystemColors.Info;
            this.txtTip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTip.Location = new System.Drawing.Point(6, 14);
            this.txtTip.Multiline = true;
            this.txtTip.Name = "txtTip";
            this.txtTip.Size = new System.Drawing.Size(120, 16);
            this.txtTip.TabIndex = 0;
            this.txtTip.TabStop = false;
            // 
            // RegionTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.txtTip);
            this.Name = "RegionTip";
            this.Size = new System.Drawing.Size(132, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtTip;
    }
}
