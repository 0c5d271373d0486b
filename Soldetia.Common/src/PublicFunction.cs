/*
 * Static and instance helpers for a Windows Forms client. The KeyPress filters reject typed
 * characters in a TextBox by setting e.Handled. Lookups map a bool, string or int to a string.
 * Other helpers write DataGridView contents to a chosen file as tab-separated text, draw grid or
 * label data onto a Graphics surface, and count bytes, build an image, run a cmd command or select
 * a TreeView node by name. Every Handled assignment here is to true, so a KeyPress handler can
 * chain several filters. Printing places text through GetPoint, and PrintDetails wraps text via
 * SubString, which measures with len.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Data;
using System.Text.RegularExpressions;
using System.IO;
using System.Diagnostics;
using Soldetia.CommonEx;
using System.Drawing;
#pragma warning disable 162
namespace Soldetia.Common
{
    /// <summary>
    /// 公共方法类
    /// </summary>
    public class PublicFunction
    {

        /// <summary>
        /// TextBox输入控件
        /// 这里限制的是只能输入数字
        /// </summary>
        /// <param name="textBox"></param> 文本框
        /// <param name="e"></param>
        public static void TextBoxInputControl(TextBox textBox, KeyPressEventArgs e)
        {
            // Backspace always passes; any other key outside '0' to '9', letters and punctuation
            // included, is rejected.
            if (e.KeyChar != '\b')						//这是允许输入退格键 
            {
                if ((e.KeyChar < '0') || (e.KeyChar > '9'))	//这是允许输入0-9数字 
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// TextBox输入控件
        /// 这里限制的是特别字符的数量不能超过count
        /// </summary>
        /// <param name="textBox"></param> 文本框
        /// <param name="e"></param>
        /// <param name="ch">特别字符</param>
        /// <param name="count">特别字符数量</param>
        public static void TextBoxInputControl(TextBox textBox, KeyPressEventArgs e, char ch, int count)
        {
            // ch may not be the first character typed into an empty box; the checks below still
            // run and never undo this.
            if (textBox.Text.Length == 0)
            {
                if (e.KeyChar == ch)
                    e.Handled = true;
            }
            // Split gives one more part than there are separators, so parts.Length - 1 is how many
            // times ch already occurs; "1-2-3" split on '-' gives 4 parts, meaning 3 occurrences.
            string[] parts = textBox.Text.Split(ch);
            // Apart from backspace, the steps below first cap the count of ch and then reject
            // punctuation other than ch, judged by key-code range.
            if ((e.KeyChar != '\b'))		//这是允许输入退格键 
            {
                // Once count occurrences exist, another ch is refused. For example, count 2 and
                // text "a-b-c" give 3 parts, so 2 occurrences, and a further '-' is blocked.
                if (parts.Length - 1 >= count)											//控制ch的数量不能大于count
                {
                    if (e.KeyChar == ch)
                        e.Handled = true;
                }
                // The four branches split keys by where they fall around digits (48-57), uppercase
                // (65-90) and lowercase (97-122). Letters and digits enter no branch and pass. In
                // each branch every key is refused except ch when ch lies in that gap.
                if (e.KeyChar<48)
                {
                    // For a key below 48 only the first two clauses can hold, so anything but ch
                    // is rejected. With ch '-' (45), '+' (43) is below ch and rejected, '-'
                    // passes, and '/' (47) lies between ch and 48 and is rejected.
                    if (e.KeyChar < ch || (e.KeyChar > ch && e.KeyChar < 48) || (e.KeyChar > 57 && e.KeyChar < 65) || (e.KeyChar > 90 && e.KeyChar < 97) || (e.KeyChar > 122))
                    {
                        e.Handled = true;					//在48以下说明是符号类一直到ch
                    }
                }
                else if(e.KeyChar>57&&e.KeyChar<65)
                {
                    // Keys 58-64 (':' to '@') are refused unless the key equals ch.
                    if (e.KeyChar < 48 || (e.KeyChar > 57 && e.KeyChar < ch) || (e.KeyChar > ch && e.KeyChar < 65) || (e.KeyChar > 90 && e.KeyChar < 97) || (e.KeyChar > 122))
                    {
                        e.Handled = true;					//在65以下说明是符号类一直到ch
                    }
                }
                else if(e.KeyChar>90&&e.KeyChar<97)
                {
                    // Keys 91-96 ('[' to '`') are refused unless the key equals ch.
                    if (e.KeyChar < 48 || (e.KeyChar > 57 && e.KeyChar < 65) || (e.KeyChar > 90 && e.KeyChar < ch) || (e.KeyChar > ch && e.KeyChar < 97) || (e.KeyChar > 122))
                    {
                        e.Handled = true;					//在97以下说明是符号类一直到ch
                    }
                }
                else if (e.KeyChar>122)
                {					
                    // Keys above 122, including all non-ASCII characters, are refused unless the
                    // key equals ch.
                    if (e.KeyChar < 48 || (e.KeyChar > 57 && e.KeyChar < 65) || (e.KeyChar > 90 && e.KeyChar < 97) || (e.KeyChar > 122&&e.KeyChar<ch) || (e.KeyChar > ch))
                    {
                        e.Handled = true;					//在122以上是符号类一直到ch
                    }
                }                
            }
        }
        /// <summary>
        /// TextBox输入控件
        /// 这里限制的是已经有小数点的情况下 不能再输入小数点
        /// </summary>
        /// <param name="textBox"></param> 文本框
        /// <param name="e"></param>
        /// <param name="ch">特别字符</param>
        public static void TextBoxInputControl(TextBox textBox, KeyPressEventArgs e, char ch)
        {
            // ch is refused as the first character, and also whenever the current text does not
            // start with a digit.
            if (textBox.Text.Length == 0)
            {
                if (e.KeyChar == ch)
                    e.Handled = true;
            }
            else
            {
                if (!Char.IsDigit(textBox.Text,0))
                {
                    if (e.KeyChar == ch)
                        e.Handled = true;
                }
            }
            // With no ch yet, digits, backspace and one ch are allowed. Once ch sits past index 0,
            // only digits and backspace are. For example, text "12.5" has LastIndexOf('.') = 2, so
            // '.' and 'a' are rejected and '7' is accepted. When ch occurs only at index 0,
            // neither branch runs.
            if (textBox.Text.LastIndexOf(ch) < 0)	//没有.
            {
                if (e.KeyChar != '\b')						//这是允许输入退格键 
                {
                    if (e.KeyChar != ch)				//这是允许输入.
                    {
                        if ((e.KeyChar < '0') || (e.KeyChar > '9'))	//这是允许输入0-9数字 
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
            else
                if (textBox.Text.LastIndexOf(ch) > 0)	//后面没有.
                {
                    if (e.KeyChar != '\b')						//这是允许输入退格键 
                    {
                        if ((e.KeyChar < '0') || (e.KeyChar > '9'))	//这是允许输入0-9数字 
                        {
                            e.Handled = true;
                        }
                    }
                }
        }

        /// <summary>
        /// 正则表达式判断字符串是否为数字或字母
        /// </summary>
        public Boolean IsNumberOrZiMu(string strText)
        {
            // Matches 1 to 30 ASCII letters or digits and nothing else, so an empty string, a
            // space or a 31-character string gives false. The Regex is built anew on every call.
            Regex reg = new Regex(@"^[a-zA-Z0-9]{1,30}$", RegexOptions.Compiled);
            if (reg.IsMatch(strText))
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// TextBox输入控件
        /// 这里限制的是已经有小数点的情况下 不能再输入小数点
        /// </summary>
        /// <param name="textBox"></param> 文本框
        /// <param name="e"></param>
        /// <param name="ch">特别字符</param>
        public static void TextBoxInputControlCard(TextBox textBox, KeyPressEventArgs e, char ch)
        {
            // This follows the overload above, except for the else branch further down, which also
            // refuses ch when none is present yet.
            if (textBox.Text.Length == 0)
            {
                if (e.KeyChar == ch)
                    e.Handled = true;
            }
            else
            {
                if (!Char.IsDigit(textBox.Text, 0))
                {
                    if (e.KeyChar == ch)
                        e.Handled = true;
                }
            }
            if (textBox.Text.LastIndexOf(ch) < 0)	//没有.
            {
                if (e.KeyChar != '\b')						//这是允许输入退格键 
                {
                    // The else of this test rejects ch itself. Combined with the digits-only rule
                    // once ch exists, keyboard input here accepts only digits and backspace.
                    if (e.KeyChar != ch)				//这是允许输入.
                    {
                        if ((e.KeyChar < '0') || (e.KeyChar > '9'))	//这是允许输入0-9数字 
                        {
                            e.Handled = true;
                        }
                    }
                    else
                        e.Handled = true;
                }
            }
            else
                if (textBox.Text.LastIndexOf(ch) > 0)	//后面没有.
                {
                    if (e.KeyChar != '\b')						//这是允许输入退格键 
                    {
                        if ((e.KeyChar < '0') || (e.KeyChar > '9'))	//这是允许输入0-9数字 
                        {
                            e.Handled = true;
                        }
                    }
                }
        }

        /// <summary>
        /// TextBox输入控件
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="e"></param>
        /// <param name="list"></param>
        public static void TextBoxInputControl(TextBox textBox, KeyPressEventArgs e, char[] list)
        {
            // Rejects any key found in list. Other keys keep whatever Handled value earlier
            // filters set, so this can follow another overload in the same handler.
            foreach (char ch in list)
            {
                if (e.KeyChar == ch)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// TextBox输入控件
        /// 这里限制的是文本框不能再输入内容
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="e"></param>
        /// <param name="maxLength">文本框内容的最大长度</param>
        public static void TextBoxInputControl(TextBox textBox, KeyPressEventArgs e, int maxLength)
        {
            // Only the exact length triggers the block. Once Length equals maxLength, every key
            // but backspace is refused.
            if (textBox.Text.Length == maxLength)
            {
                if (e.KeyChar != '\b')
                    e.Handled = true;
            }
        }

        /// <summary>
        /// 将全角字符转换为半角字符输入
        /// </summary>
        /// <param name="e"></param>
        public static void TextBoxInputControl(KeyPressEventArgs e)
        {
            // When StringPlus.isSBC accepts the key, the result of ToDBC replaces KeyChar, so the
            // box receives the converted character. char.Parse requires that result to be exactly
            // one character, otherwise it throws.
            string s = e.KeyChar.ToString();
            if (StringPlus.isSBC(s)) 
                {
                    StringPlus sp = new StringPlus();
                    e.KeyChar=char.Parse(sp.ToDBC(s));
                }
        }

        /// <summary>
        /// 根据bool类型获得string
        /// </summary>
        /// <param name="str"></param>
        /// <param name="bit"></param>
        /// <returns></returns>
        public static string TransferFromBit(string[] str, bool bit)
        {
            // true picks str[0] and false picks str[1]. For example, {"Yes","No"} with false gives
            // "No". A null or one-element array makes the indexer throw, and the catch returns
            // null.
            try
            {
                if (bit)
                    return str[0];
                else
                    return str[1];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据string返回string
        /// </summary>
        /// <param name="str"></param> 输入类型参数
        /// <param name="types"></param> 输入类型数组
        /// <param name="output"></param> 输出数组
        /// <returns></returns>
        public static string TransferFromString(string str, string[] types, string[] output)
        {
            try
            {
                // The loop scans every entry without stopping, so with duplicate keys the last
                // match wins. For example, types {"A","B","A"}, output {"x","y","z"} and str "A"
                // give "z". No match gives null. A null entry in types, or an output array too
                // short for the match, throws, and the catch returns null.
                string result = null;
                for (int i = 0; i < types.Length; i++)
                {
                    if (types[i].Equals(str))
                        result = output[i];
                }
                return result;
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// 根据int返回string
        /// </summary>
        /// <param name="input"></param> 输入类型
        /// <param name="types"></param>输入类型数组
        /// <param name="output"></param> 输出数组
        /// <returns></returns>
        public static string TransferFromInt(int input, int[] types, string[] output)
        {
            try
            {
                // Same scan as TransferFromString: the last matching index wins, no match gives
                // null, and a too-short output array ends in null via the catch.
                string result = null;
                for (int i = 0; i < types.Length; i++)
                {
                    if (types[i] == input)
                        result = output[i];
                }
                return result;
            }
            catch
            { 
                return null; 
            }
        }

        /// <summary>
        /// 获取某个值在数据表的位置 -1为不存在
        /// </summary>
        /// <param name="param"></param>
        /// <param name="columnName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int GetIndexFromDataTable(object param, string columnName, DataTable dt)
        {
            // Both sides are compared as strings, so param 5 matches a cell holding 5 or "5". The
            // result is the first matching row index, or -1 for a null table or no match. A
            // missing column or a null param throws inside the per-row try and is skipped, so the
            // result stays -1.
            int index = -1;
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        if (dt.Rows[i][columnName].ToString() == param.ToString())
                        {
                            index = i;
                            break;
                        }
                    }
                    catch
                    { 
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// 将Control导出为excel功能，将结果储存为文本
        /// </summary>
        /// <param name="dgv">数据控件</param>
        public void ExportExcel(DataGridView dgv)
        {
            DialogResult rt;
            // Yes hands the grid to DataToExcel. No writes tab-separated text here. Cancel, the
            // default button, returns without writing.
            rt = MessageBox.Show("是否需要完全文本输出?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);

            if (DialogResult.Cancel == rt) return;
            if (DialogResult.Yes == rt)
            {
                new Soldetia.CommonEx.DataToExcel().ExportExcel(dgv);
            }
            else
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "Excel Files(*.xls)|*.xls|Text Files(*.txt)|*.txt";//设置交换类型
                saveFileDialog1.FilterIndex = 0;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.CreatePrompt = true;
                saveFileDialog1.Title = "保存为Excel文件";
                // The dialog result is not read; the FileName test below decides whether to go on.
                saveFileDialog1.ShowDialog();

                // A cancelled dialog leaves FileName without a directory separator (no full path),
                // and that is taken as the signal to stop.
                if (saveFileDialog1.FileName.IndexOf(Path.DirectorySeparatorChar) < 0)
                { //被点了取消 
                    return;
                }
                Stream myStream;
                StreamWriter myWrite;
                try
                {
                    // Only an IOException, such as the file being held open elsewhere, is caught
                    // here. It shows a warning and returns before anything is written.
                    myStream = saveFileDialog1.OpenFile();
                    // Text is written with Encoding.Default, so the bytes of non-ASCII headers and
                    // cells depend on the platform's default encoding.
                    myWrite = new StreamWriter(myStream, System.Text.Encoding.Default);
                }
                catch (IOException)
                {
                    MessageBox.Show(saveFileDialog1.FileName + "正在使用，请先关闭", "警告", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                string name = "";
                try
                {
                    // The header line joins the HeaderText of visible columns. A tab goes before
                    // each visible column except index 0, and except index 1 when column 0 is
                    // hidden. With column 0 hidden and columns 1 and 2 visible, this gives
                    // "H1\tH2". If columns 0 and 1 are both hidden, the line begins with a tab.
                    for (int i = 0; i < dgv.ColumnCount; i++)
                    {
                        if (dgv.Columns[i].Visible)//可见才导出
                        {
                            if (i == 1 && !dgv.Columns[0].Visible)
                            {
                            }
                            else if (i > 0)
                            {
                                name += "\t";
                            }
                            name += dgv.Columns[i].HeaderText;
                        }
                    }
                    myWrite.WriteLine(name);

                    // Data rows use the same tab rule as the header, so each cell lands under its
                    // heading.
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        string rowText = "";
                        for (int j = 0; j < dgv.Columns.Count; j++)
                        {
                            if (dgv.Columns[j].Visible) //可见才导出
                            {
                                if (j == 1 && !dgv.Columns[0].Visible)
                                {
                                }
                                else if (j > 0)
                                {
                                    rowText += "\t";
                                }
                                // FormattedValue is the text as the grid displays it, trimmed.
                                // Tabs become spaces, "\r\n" and lone "\n" are removed, and lone
                                // "\r" becomes a space, so a cell can't split a row or a column.
                                // For example, "a\tb\r\nc" becomes "a bc".
                                object formattedValue = dgv.Rows[i].Cells[j].FormattedValue;
                                string cellText = formattedValue == null ? "" : formattedValue.ToString().Trim();
                                while (cellText.Contains("\t"))
                                    cellText = cellText.Replace('\t', ' ');

                                while (cellText.Contains("\r\n"))
                                    cellText = cellText.Replace("\r\n", "");
                                while (cellText.Contains("\n"))
                                    cellText = cellText.Replace("\n", "");
                                while (cellText.Contains("\r"))
                                    cellText = cellText.Replace('\r', ' ');

                                rowText += cellText;
                            }
                        }
                        myWrite.WriteLine(rowText);
                    }
                }
                catch (Exception e)
                {
                   // A failure during writing only shows its message. The finally closes the
                   // writer and stream, and whatever lines were written before the failure stay in
                   // the file.
                   MessageBox.Show(e.Message);
                }
                finally
                {
                    myWrite.Close();
                    myStream.Close();
                }
            }
        }

        /// <summary>
        /// 多个datagridview,导出为一个文件
        /// </summary>
        /// <param name="dgv">数据控件</param>
        public void ExportExcel(DataGridView[] dgv)
        {
            // Every grid goes into one file with no Yes/No prompt. Each grid adds its own header
            // line followed by its rows, with no blank line between grids.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Excel Files(*.xls)|*.xls|Text Files(*.txt)|*.txt";//设置交换类型
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.CreatePrompt = true;
            saveFileDialog1.Title = "保存为Excel文件";
            saveFileDialog1.ShowDialog();

            // The export goes on only when FileName contains ':', as a drive-letter path does; the
            // empty name left by a cancelled dialog has none.
            if (saveFileDialog1.FileName.IndexOf(":") < 0) return;
            Stream myStream;
            StreamWriter myWrite;
            try
            {
                myStream = saveFileDialog1.OpenFile();
                myWrite = new StreamWriter(myStream, System.Text.Encoding.Default);
            }
            catch (IOException)
            {
                MessageBox.Show(saveFileDialog1.FileName + "正在使用，请先关闭", "警告", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            try
            {
                for (int k = 0; k < dgv.Length; k++)
                {                    
                    string columnName = "";
                    for (int i = 0; i < dgv[k].ColumnCount; i++)
                    {
                        if (dgv[k].Columns[i].Visible)//可见才导出
                        {
                            // Unlike the single-grid export, a tab goes before every visible
                            // column except index 0, with no special case when column 0 is hidden.
                            if (i > 0)
                            {
                                columnName += "\t";
                            }
                            columnName += dgv[k].Columns[i].HeaderText;
                        }
                    }
                    myWrite.WriteLine(columnName);

                    for (int i = 0; i < dgv[k].Rows.Count; i++)
                    {
                        string rowText = "";
                        for (int j = 0; j < dgv[k].Columns.Count; j++)
                        {
                            if (dgv[k].Columns[j].Visible) //可见才导出
                            {
                                if (j > 0)
                                {
                                    // Data cells are separated by a tab followed by character code
                                    // 30, while the header line uses a tab alone.
                                    rowText += "\t" + (char)(30);
                                }
                                // Value is written raw, not the formatted text; an empty cell gives
                                // "", and any exception goes to the message box below.
                                rowText += Convert.ToString(dgv[k].Rows[i].Cells[j].Value);
                            }
                        }
                        myWrite.WriteLine(rowText);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                myWrite.Close();
                myStream.Close();
            }
        }


        /// <summary>
        /// 按照一定列顺序排序
        /// </summary>
        /// <param name="sortColumnsNames"></param>
        /// <param name="dataGridView"></param>
        public static void SortDataGridViewColumns(string[] sortColumnsNames, DataGridView dataGridView)
        { 
            // A null name list leaves the column order as it is.
            if(sortColumnsNames==null)
                return;

            // The position of each name in the list becomes that column's DisplayIndex. Names are
            // matched to column.Name with case-sensitive ==, and names with no column are skipped.
            // For example, {"Name","Age"} puts Name at 0 and Age at 1.
            for (int i = 0; i < sortColumnsNames.Length; i++)
            {
                foreach(DataGridViewColumn column in dataGridView.Columns)
                {
                    if (sortColumnsNames[i] == column.Name)
                    {                        
                        column.DisplayIndex = i;//根据一定的顺序
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 读取一个标签的相关属性构造Point
        /// </summary>
        /// <param name="p"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="xIndex"></param>
        /// <param name="yIndex"></param>
        /// <returns></returns>
        private Point GetPoint(Point p, int width, int height, int xIndex, int yIndex)
        {
            // Gives the top-left of cell (xIndex, yIndex) in a grid that starts at p with cells
            // width by height. For example, p (10,20), width 100, height 30 and indexes (2,1) give
            // (210,50).
            int x = p.X + width * xIndex;
            int y = p.Y + height * yIndex;

            return new Point(x, y);
        }

        /// <summary>
        /// 获得字符创的长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int len(string str)
        {//获取指定字符串的字节数
            // ASCIIEncoding turns every non-ASCII character into '?' (63), and each 63 byte is
            // counted twice. So "ab中" gives 4, and a literal '?' in the text also counts as 2.
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            byte[] bytestr = ascii.GetBytes(str);
            int strlen = 0;
            for (int i = 0; i <= bytestr.Length - 1; i++)
            {
                if (bytestr[i] == 63)
                { //GetBytes方法将不能识别的字符存储为 "?"，
                    //由于这些字符以两个字节编码，因此会把双字节字符作为两个字节进行计数
                    strlen = strlen + 1;
                }
                strlen = strlen + 1;
            }
            return strlen;
        }

        /// <summary>
        /// 截取字符串不要始终在屏幕中存在
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private string SubString(string str, int length)
        {            
            string result = "";
            // The length test uses the byte count from len, but the cuts use str.Length
            // characters. For example, with length 15, 20 ASCII characters give n = 1: the first
            // 15, a '\n', then the last 5. Ten CJK characters count 20 > 15, but n = 10 / 15 = 0
            // and the remainder cut is Substring(0), so the text comes back whole.
            int textLength = len(str);
            if (textLength > length)
            {
                int n = str.Length / length;

                for (int i = 0; i < n; i++)
                {
                    result += str.Substring(i * length, length);
                    result += '\n';//存入回车符号分割
                }
                if (str.Length % length != 0)
                    result += str.Substring(n * length);
            }
            else
            {
                result = str;
            }
            return result;
        }

        /// <summary>
        /// Lays labels out three per row: entry i goes to column i % 3 and row i / 3, since (i + 3)
        /// % 3 equals i % 3. Label text is drawn from basePointLabel wrapped at 15, and control
        /// text from basePointTextBox in the same cell wrapped at 20. textBoxes must have at least
        /// as many entries as labels.
        /// </summary>
        private void PrintDetails(Graphics g, Font f, Label[] labels, Control[] textBoxes, Point basePointLabel, Point basePointTextBox, int width, int height)
        { 
            for (int i = 0; i < labels.Length; i++)
            {
                int xIndex = (i + 3) % 3;
                int yIndex = i / 3;

                g.DrawString(SubString(labels[i].Text,15), f, Brushes.Black, GetPoint(basePointLabel, width, height, xIndex, yIndex));
                g.DrawString(SubString(textBoxes[i].Text,20), f, Brushes.Black, GetPoint(basePointTextBox, width, height, xIndex, yIndex));
            }
        }

        /// <summary>
        /// 打印dataGridView
        /// </summary>
        /// <param name="g"></param>
        /// <param name="f"></param>
        /// <param name="dataGridView"></param>
        /// <param name="printColumns">表示要打印的列，DataPropertyName</param>
        /// <param name="basePoint"></param>
        /// <param name="x">每一个字符串的宽度</param>
        /// <param name="y">每一个字符串的高度</param>
        public void PrintDataGridView(Graphics g, Font f, DataGridView dataGridView,List<string> printColumns, Point basePoint, int x,int y)
        {
            // The header row is drawn at row index 0 from visible columns whose DataPropertyName
            // is in printColumns. Columns are taken in collection order, not DisplayIndex.
            int i=0;
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if(!column.Visible)
                    continue;
                if (printColumns.Contains(column.DataPropertyName))
                { g.DrawString(column.HeaderText, f, Brushes.Black, GetPoint(basePoint, x, y, i, 0)); i++; }
            }
            // Data rows start at row index 1, and each row restarts at column 0. Every row is
            // drawn in this one call with no page handling, so j grows with each row. For example,
            // basePoint (0,0), x 80 and y 20 put the first row's second printed value at (80,20).
            int j = 1;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                i = 0;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // Hidden columns are skipped here too, so each value stays under its header.
                    if (cell.OwningColumn.Visible && printColumns.Contains(cell.OwningColumn.DataPropertyName))
                    {
                        // A null cell Value is drawn as "".
                        g.DrawString(Convert.ToString(cell.Value), f, Brushes.Black, GetPoint(basePoint, x, y, i, j));
                        i++;
                    }
                }
                j++;
            }
 
        }
        /// <summary>
        /// 追尾式打印
        /// </summary>
        /// <param name="g"></param>
        /// <param name="f"></param>
        /// <param name="dataGridView"></param>
        /// <param name="basePoint"></param>
        public void PrintDataGridView(Graphics g, Font f,DataGridView dataGridView,Point basePoint)
        {
        }


        /// <summary>
        /// 用于将byte类型的数据转换成image
        /// </summary>
        /// <param name="mybyte"></param>
        /// <returns></returns>
        public System.Drawing.Image SetByteToImage(byte[] mybyte)
        {
            // Wraps the whole array in a MemoryStream for Image.FromStream to decode. GDI+ needs
            // that stream to stay open for the image's lifetime, and it is never closed here. A
            // null array throws.
            MemoryStream ms = new MemoryStream(mybyte, 0, mybyte.Length);
            return Image.FromStream(ms);

        }

        /// <summary>
        /// 启动cmd进程，调用该进候的运行结果   
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static string RunCmd(string command)
        {

            // Runs the text through cmd.exe /c with no window. It returns everything the command
            // writes to standard output, read until that stream ends.
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.Arguments = "/c " + command;//执行完毕后退出
            // UseShellExecute must be false for the standard streams to be redirected.
            p.StartInfo.UseShellExecute = false; //方式为分离
            p.StartInfo.RedirectStandardInput = true;//重定向输入
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            // Standard input is closed and standard error drained in the background, so the
            // command neither waits for input nor blocks on a full error pipe.
            p.StandardInput.Close();
            p.BeginErrorReadLine();
            // Standard error is read asynchronously, but no ErrorDataReceived handler is attached,
            // so error text is dropped. ReadToEnd blocks until the command closes its output.
            return p.StandardOutput.ReadToEnd();

        }

        public static void SetCurrentNode(string key, TreeView treeView)
        {
            // Top-level nodes are compared to key by Name. A match selects treeView.Nodes[key] and
            // returns. Each non-matching node is searched depth-first through the TreeNode
            // overload, and after a match inside a subtree the loop carries on through the
            // remaining top-level nodes.
            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Name == key)
                {
                    treeView.SelectedNode = treeView.Nodes[key];
                    return;
                }
                else
                {
                    SetCurrentNode(key, node);
                }
            }
        }

        public static void SetCurrentNode(string key, TreeNode node)
        {
            // Depth-first over the children of node. A match selects node.Nodes[key] on the node's
            // TreeView and ends only this level; other children are searched through recursion.
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Name == key)
                {
                    node.TreeView.SelectedNode = node.Nodes[key];
                    return;
                }
                else
                {
                    SetCurrentNode(key, childNode);
                }
            }
        }
    }
}
