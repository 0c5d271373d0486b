namespace Soldetia.Calvitec.IM.PopupControlHost
{
    partial class RecordList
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
            this.txtRecord = new Soldetia.Calvitec.IM.RichTextBoxExt.RichTextBoxExt();
            this.SuspendLayout();
            // 
            // txtRecord
            // 
            this.txtRecord.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRecord.Location = new System.Drawing.Point(0, 0);
            this.txtRecord.Name = "txtRecord";
            this.txtRecord.ReadOnly = true;
            this.txtRecord.Size = new System.Drawing.Size(420, 200);
            this.txtRecord.TabIndex = 0;
            this.txtRecord.Text = "";
            // 
            // RecordList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtRecord);
            this.Name = "RecordList";
            this.Size = new System.Drawing.Size(420, 200);
            this.ResumeLayout(false);
        }

        #endregion

        private Soldetia.Calvitec.IM.RichTextBoxExt.RichTextBoxExt txtRecord;
    }
}
