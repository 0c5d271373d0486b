/*
 * Shows a modal date-picker dialog and returns the chosen day as a "yyyy-MM-dd" string, or null
 * when it is cancelled. The static ShowDialog overloads build a new form, show it modally, dispose
 * of it and then read the static Result field. The button handlers set Result before closing the
 * form. Because Result is static, every dialog instance writes the same field.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Soldetia.Common
{
    public class MonthCalendar : System.Windows.Forms.Form
    {
        public static object Result = null;
        /// <summary>
        /// The constructor is protected, so instances come only from ShowDialog or from subclasses.
        /// Resetting Result here makes a dialog that closes without either button return null.
        /// </summary>
        protected MonthCalendar()
        {
            Result = null;

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Size = new Size(269, 170);

            this.theCalendar = new System.Windows.Forms.MonthCalendar();
            this.Controls.Add(this.theCalendar);
            this.theCalendar.Location = new Point(0, 0);
            // Collapses the range to one day; the DateChanged handler repeats this after every
            // change, so SelectionStart is always the single picked day.
            this.theCalendar.SelectionEnd = theCalendar.SelectionStart;
            this.theCalendar.DateChanged += new DateRangeEventHandler(theCalendar_DateChanged);
            this.theCalendar.DateSelected += new DateRangeEventHandler(theCalendar_DateSelected);

            this.submit = new System.Windows.Forms.Button();
            this.Controls.Add(this.submit);
            this.submit.Text = "确定(&S)";
            this.submit.Location = new Point(110, 147);
            this.submit.Click += new System.EventHandler(submit_Click);

            this.cancel = new System.Windows.Forms.Button();
            this.Controls.Add(this.cancel);
            this.cancel.Text = "取消(&C)";
            this.cancel.Location = new Point(191, 147);
            this.cancel.Click += new System.EventHandler(cancel_Click);
        }

        public static object ShowDialog(string caption, FormStartPosition position)
        {
            return ShowDialog(caption, position, Point.Empty);
        }
        public static object ShowDialog(string caption, Point location)
        {
            return ShowDialog(caption, FormStartPosition.Manual, location);
        }
        public static object ShowDialog(string caption, FormStartPosition position, Point location)
        {
            MonthCalendar mc = new MonthCalendar();

            mc.ShowInTaskbar = false;
            mc.ControlBox = false;
            // This overrides the constructor's FixedDialog border, so the shown form has no title
            // bar for the caption set next to appear in.
            mc.FormBorderStyle = FormBorderStyle.None;
            mc.Text = caption;
            mc.StartPosition = position;
            // Point.Empty means no location was given, so StartPosition alone decides where the
            // form is placed.
            if (location != Point.Empty)
                mc.Location = location;
            // Blocks until a handler calls Close. Result is static, so it can still be read after
            // Dispose.
            mc.ShowDialog();
            mc.Dispose();

            return MonthCalendar.Result;
        }


        private void cancel_Click(object sender, System.EventArgs e)
        {
            Result = null;
            this.Close();
        }

        private void submit_Click(object sender, System.EventArgs e)
        {
            Result = this.theCalendar.SelectionStart.ToString("yyyy-MM-dd");
            this.Close();
        }

        private void theCalendar_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            this.theCalendar.SelectionEnd = this.theCalendar.SelectionStart;
        }
        private void theCalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            // Picking a day raises DateSelected, which confirms at once, exactly as pressing the
            // submit button does.
            this.submit_Click(null, null);
        }



        private System.Windows.Forms.MonthCalendar theCalendar;
        private System.Windows.Forms.Button submit;
        private System.Windows.Forms.Button cancel;
    }
}
