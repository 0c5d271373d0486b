/*
 * A small progress window with no border, no taskbar entry and a centred position, filled entirely
 * by one continuous progress bar. Callers set Maxnum before the form loads, then push values
 * through ProgressValue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;

namespace Soldetia.Network
{
    /// <summary>
    /// ダウンロード進捗状況ウィンドウ
    /// </summary>
    public class DataProgress : Form
    {
        private ProgressBar bar;
        /// <summary>
        /// This value is copied into the bar's Maximum only when the form loads, so setting Maxnum
        /// after the form is shown does not change the bar.
        /// </summary>
        private int _maxnum = 0;

        public DataProgress()
        {
            Size = new Size(200, 10);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            bar = new ProgressBar();
            bar.Name = "DataProgress";
            bar.Minimum = 0;
            bar.Dock = DockStyle.Fill;
            bar.Style = ProgressBarStyle.Continuous;
            bar.BackColor = Color.FromArgb(170, 240, 170);
            Controls.Add(bar);
            Load += new EventHandler(DataProgress_Load);
        }
        void DataProgress_Load(object sender, EventArgs e)
        {
            bar.Maximum = _maxnum;
        }

        public int Maxnum
        {
            get
            {
                return _maxnum;
            }
            set
            {
                _maxnum = value;
            }
        }
        public int ProgressValue
        {
            set
            {
                // The value goes straight to the bar, which accepts only 0 through the Maximum
                // taken from Maxnum; a larger value throws ArgumentOutOfRangeException.
                bar.Value = value;
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
    }
}
