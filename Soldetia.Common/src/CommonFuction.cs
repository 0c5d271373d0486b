/*
 * Keeps a record-navigation toolbar in step with a row position in a DataTable. NavigationBar
 * enables or disables the first, previous, next and last buttons for a given row index.
 * GetCurrentIndex turns a button state string into a new row index, held within the table's ends.
 * The two share no state, but the index GetCurrentIndex returns is the kind of value NavigationBar
 * takes as current.
 */
namespace Soldetia.Common
{
    using System.Data;
    using System.Windows.Forms;
    using Soldetia.Common.BaseFunction;

    public class CommonFuction
    {
        /// <summary>
        /// These must be compile-time constants because the switch in GetCurrentIndex uses them as
        /// case labels.
        /// </summary>
        private const string StateFirst = ToolStripButtonNames.FirstButton;
        private const string StatePrevious = ToolStripButtonNames.PreviousButton;
        private const string StateNext = ToolStripButtonNames.NextButton;
        private const string StateLast = ToolStripButtonNames.LastButton;

        /// <summary>
        /// On a null table or a negative index it shows a message box, returns false and leaves the
        /// buttons untouched; otherwise it returns true.
        /// </summary>
        public static bool NavigationBar(ToolStripButton btnFirst, ToolStripButton btnPrevious, ToolStripButton btnNext, ToolStripButton btnLast, int current, DataTable dt)
        {
            if (dt == null)
            {
                MessageBox.Show("数据导航时出错:数据集为空,请与系统管理员联系!");
                return false;
            }
            else if (current < 0)
            {
                MessageBox.Show("数据导航时出错:当前数据行小于零,请与系统管理员联系!");
                return false;
            }
            else
            {
                // With zero or one row there is nowhere to move, so every button is disabled.
                if (dt.Rows.Count == 0 || dt.Rows.Count == 1)
                {
                    btnFirst.Enabled = false;
                    btnPrevious.Enabled = false;
                    btnNext.Enabled = false;
                    btnLast.Enabled = false;
                }
                else
                {
                    // With 3 rows, current 0 disables first and previous, current 2 disables next
                    // and last, and current 1 enables all four.
                    if (current == 0)
                    {
                        btnFirst.Enabled = false;
                        btnPrevious.Enabled = false;
                        btnNext.Enabled = true;
                        btnLast.Enabled = true;
                    }
                    else if (current == (dt.Rows.Count - 1))
                    {
                        btnFirst.Enabled = true;
                        btnPrevious.Enabled = true;
                        btnNext.Enabled = false;
                        btnLast.Enabled = false;
                    }
                    else
                    {
                        btnFirst.Enabled = true;
                        btnPrevious.Enabled = true;
                        btnNext.Enabled = true;
                        btnLast.Enabled = true;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns -1 for an unrecognised state; dt is read only for the next and last states.
        /// </summary>
        public static int GetCurrentIndex(int current, string state, DataTable dt)
        {
            int result = -1;
            switch (state)
            {
                case StateFirst:
                    result = 0;
                    break;
                case StatePrevious:
                    // At row 0 the index stays 0 rather than becoming -1.
                    result = current == 0 ? current : current - 1;
                    break;
                case StateNext:
                    // With 4 rows, current 3 stays 3 and current 1 becomes 2.
                    result = current == (dt.Rows.Count - 1) ? current : current + 1;
                    break;
                case StateLast:
                    // An empty table yields -1 here.
                    result = dt.Rows.Count - 1;
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
