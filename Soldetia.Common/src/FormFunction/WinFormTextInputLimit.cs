/*
 * Static helpers for WinForms data entry. KeyPress helpers reject a keystroke by setting e.Handled
 * to true and returning false. Whole-value validators check the full text of a TextBox or the
 * value of a DataGridViewCell and return only a bool. Each kind of check has an overload that
 * takes an integer code; it maps codes 1 to 12 onto DataType and delegates to the DataType
 * version. The character and string tests themselves are done by StringPlus. The remaining helpers
 * clear text in a container or collect the TextBox children of a form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;

namespace Soldetia.Common.FormFunction
{
    /// <summary>
    /// Window窗体录入数据的控制Class,这是一个静态Class集合
    /// </summary>
    public class WinFormTextInputLimit
    {
        #region 控件录入限制控制// KeyPress事件中的处理方法
        #region 文本框录入焦点控制
        /// <summary>
        /// 文本框录入焦点控制
        /// </summary>
        /// <param name="key"></param>
        /// <param name="e"></param>
        public static void ControlFocusMove(char key, KeyPressEventArgs e)
        {
            // When the pressed character matches key, a TAB keystroke is sent so focus moves to
            // the next control in tab order. e.Handled is not set, so the matched character itself
            // is still passed on to the control.
            if (e.KeyChar == key)
                SendKeys.Send("{TAB}");
        }
        #endregion
        #region 录入长度控制
        /// <summary>
        /// 录入长度控制
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="maxLenth"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool TextLengthLimit(Control textBox, int maxLenth, KeyPressEventArgs e)
        {
            // Backspace (8) and Enter (13) are exempt, so the user can still delete or confirm
            // when the field is already full.
            if (e.KeyChar != 8 && e.KeyChar != 13)
            {
                // The new character is appended to the trimmed text at the end, regardless of
                // caret position or selection. The comparison is strictly greater-than, so a
                // result equal to maxLenth is still accepted.
                if (StringPlus.StringLength(textBox.Text.Trim() + e.KeyChar) > maxLenth)
                {
                    e.Handled = true;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// This overload takes no event and checks the current trimmed text after the fact, using
        /// the same StringLength measure and the same inclusive limit.
        /// </summary>
        public static bool TextLengthLimit(Control textBox, int maxLength)
        {              
            if(StringPlus.StringLength(textBox.Text.Trim()) > maxLength) 
                    return false;
                return true;
        }
        #endregion
        #region 录入类型控制
        /// <summary>
        /// 录入类型控制
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="intLen"></param>
        /// <param name="decLen"></param>
        /// <param name="dataType"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool TextFileLimit(TextBox textBox, int intLen, int decLen,
                DataType dataType, KeyPressEventArgs e)
        {
            // Each case blocks the key and returns false when its StringPlus test fails. DataType
            // values with no case here, such as Default, let every key through and return true.
            switch (dataType)
            {
                // The KeyBoard case passes the key to StringPlus.IsChineseChar as it stands.
                case DataType.KeyBoard:         //键盘符
                    if (!StringPlus.IsChineseChar(e.KeyChar))
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.NumberAndLetter:  //数字和字母
                    if (!StringPlus.IsNumString(e.KeyChar))
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.Integer:          //整数
                    // Integer passes the text box along with the key, so the test can take the
                    // existing text into account. PositiveInteger checks only the key.
                    if (!StringPlus.IsNegativeInt(e.KeyChar, textBox))
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.PositiveInteger:  //正整数
                    if (!StringPlus.IsInteger(e.KeyChar))
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.Decimal:  //小数
                    // Decimal and Money run the same IsDec check, with intLen and decLen passed as
                    // limits for the integer and fractional parts.
                    if (!StringPlus.IsDec(e.KeyChar, textBox, intLen, decLen))
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.PositiveDecimal:  //正小数
                    // The positive variants reject '-' themselves even when IsDec would accept it,
                    // so a minus sign can never be typed here.
                    if (!StringPlus.IsDec(e.KeyChar, textBox, intLen, decLen)|| e.KeyChar == '-')
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.Date: //时间
                    if (!StringPlus.IsDateTime(e.KeyChar))
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.Money:    //金钱
                    if (!StringPlus.IsDec(e.KeyChar, textBox, intLen, decLen))
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
                case DataType.PositiveMoney:    //正数金钱
                    if (!StringPlus.IsDec(e.KeyChar, textBox, intLen, decLen) || e.KeyChar == '-')
                    {
                        e.Handled = true;
                        return false;
                    }
                    break;
            }
            return true;
        }
        public static void TextFileLimit(TextBox textBox, int intLen, int decLen,
                int textDataType, KeyPressEventArgs e)
        {
            // Codes 5 and 9 both map to Decimal, 6 and 12 to PositiveDecimal, and 10 and 11 to
            // PositiveMoney. Any other code leaves Default, which no case handles, so every key is
            // accepted. The bool result is discarded; the only effect is through e.Handled.
            DataType dataType = DataType.Default;    //指定文本框中录入数据的类型
            switch (textDataType)
            {
                case 1:
                    dataType = DataType.KeyBoard;
                    break;
                case 2:
                    dataType = DataType.NumberAndLetter;
                    break;
                case 3:
                    dataType = DataType.Integer;
                    break;
                case 4:
                    dataType = DataType.PositiveInteger;
                    break;
                case 5:
                    dataType = DataType.Decimal;
                    break;
                case 6:
                    dataType = DataType.PositiveDecimal;
                    break;
                case 7:
                    dataType = DataType.Date;
                    break;
                case 8:
                    dataType = DataType.Money;
                    break;
                case 9:
                    dataType = DataType.Decimal;
                    break;
                case 10:
                    dataType = DataType.PositiveMoney;
                    break;
                case 11:
                    dataType = DataType.PositiveMoney;
                    break;
                case 12:
                    dataType = DataType.PositiveDecimal;
                    break;
            }
            TextFileLimit(textBox, intLen, decLen,dataType,e);
        }
        private static void TextFileLimit(TextBox[] textBoxCollection,DataSet textBoxProperties)
        {
            
        }

        /// <summary>
        /// Validates the whole current text instead of one key. Most cases trim first, but the
        /// Decimal, PositiveDecimal, Date, Money and PositiveMoney cases pass Text untrimmed.
        /// Unhandled DataType values return true.
        /// </summary>
        public static bool TextFileLimit(TextBox textBox, int intLen, int decLen, DataType dataType)
        {
            switch (dataType)
            {
                case DataType.KeyBoard:         //键盘符
                    if (!StringPlus.IsChineseChar(textBox.Text.Trim()))
                        return false;
                    break;
                case DataType.NumberAndLetter:  //数字和字母
                    if (!StringPlus.IsNumString(textBox.Text.Trim()))
                        return false;
                    break;
                case DataType.Integer:          //整数
                    if (!StringPlus.IsNegativeInt(textBox.Text.Trim()))
                        return false;
                    break;
                case DataType.PositiveInteger:  //正整数
                    if (!StringPlus.IsInteger(textBox.Text.Trim()))
                        return false;
                    break;
                case DataType.Decimal:  //小数
                    if (!StringPlus.IsDec(textBox.Text, textBox, intLen, decLen))
                        return false;
                    break;
                case DataType.PositiveDecimal:  //正小数
                    // A '-' anywhere in the text, not just at the start, makes the positive
                    // variants fail.
                    if (!StringPlus.IsDec(textBox.Text, textBox, intLen, decLen) || textBox.Text.IndexOf('-') >= 0)
                        return false;
                    break;
                case DataType.Date: //时间
                    if (!StringPlus.IsDateTime(textBox.Text))
                        return false;
                    break;
                case DataType.Money:    //金钱
                    if (!StringPlus.IsDec(textBox.Text, textBox, intLen, decLen))
                        return false;
                    break;
                case DataType.PositiveMoney:    //正数金钱
                    if (!StringPlus.IsDec(textBox.Text, textBox, intLen, decLen) || textBox.Text.IndexOf('-') >= 0)
                        return false;
                    break;
            }
            return true;
        }
        public static bool TextFileLimit(TextBox textBox, int intLen, int decLen, int textDataType)
        {
            // Uses the same code-to-DataType table as the KeyPress overload. Codes outside 1 to 12
            // fall to Default and so return true.
            DataType dataType = DataType.Default;    //指定文本框中录入数据的类型
            switch (textDataType)
            {
                case 1:
                    dataType = DataType.KeyBoard;
                    break;
                case 2:
                    dataType = DataType.NumberAndLetter;
                    break;
                case 3:
                    dataType = DataType.Integer;
                    break;
                case 4:
                    dataType = DataType.PositiveInteger;
                    break;
                case 5:
                    dataType = DataType.Decimal;
                    break;
                case 6:
                    dataType = DataType.PositiveDecimal;
                    break;
                case 7:
                    dataType = DataType.Date;
                    break;
                case 8:
                    dataType = DataType.Money;
                    break;
                case 9:
                    dataType = DataType.Decimal;
                    break;
                case 10:
                    dataType = DataType.PositiveMoney;
                    break;
                case 11:
                    dataType = DataType.PositiveMoney;
                    break;
                case 12:
                    dataType = DataType.PositiveDecimal;
                    break;
            }
            return TextFileLimit(textBox,intLen,decLen,dataType);
        }
        /// <summary>
        /// The cell's Value is read with Convert.ToString, so a cell whose Value is null is checked
        /// as empty text. The rules are those of the text box overload.
        /// </summary>
        public static bool TextFileLimit(DataGridViewCell textBox, int intLen, int decLen, DataType dataType)
        {
            // A grid cell has no text box to pass, so the IsDec cases pass null as the control
            // argument. The value is converted to a string afresh for each test.
            switch (dataType)
            {
                case DataType.KeyBoard:         //键盘符
                    if (!StringPlus.IsChineseChar(Convert.ToString(textBox.Value).Trim()))
                        return false;
                    break;
                case DataType.NumberAndLetter:  //数字和字母
                    if (!StringPlus.IsNumString(Convert.ToString(textBox.Value).Trim()))
                        return false;
                    break;
                case DataType.Integer:          //整数
                    if (!StringPlus.IsNegativeInt(Convert.ToString(textBox.Value).Trim()))
                        return false;
                    break;
                case DataType.PositiveInteger:  //正整数
                    if (!StringPlus.IsInteger(Convert.ToString(textBox.Value).Trim()))
                        return false;
                    break;
                case DataType.Decimal:  //小数
                    if (!StringPlus.IsDec(Convert.ToString(textBox.Value), null, intLen, decLen))
                        return false;
                    break;
                case DataType.PositiveDecimal:  //正小数
                    if (!StringPlus.IsDec(Convert.ToString(textBox.Value), null, intLen, decLen) || Convert.ToString(textBox.Value).IndexOf('-') >= 0)
                        return false;
                    break;
                case DataType.Date: //时间
                    if (!StringPlus.IsDateTime(Convert.ToString(textBox.Value)))
                        return false;
                    break;
                case DataType.Money:    //金钱
                    if (!StringPlus.IsDec(Convert.ToString(textBox.Value), null, intLen, decLen))
                        return false;
                    break;
                case DataType.PositiveMoney:    //正数金钱
                    if (!StringPlus.IsDec(Convert.ToString(textBox.Value), null, intLen, decLen) || Convert.ToString(textBox.Value).IndexOf('-') >= 0)
                        return false;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Same code table again, for a grid cell.
        /// </summary>
        public static bool TextFileLimit(DataGridViewCell textBox, int intLen, int decLen, int textDataType)
        {
            // Codes outside 1 to 12 leave Default and make the cell check return true.
            DataType dataType = DataType.Default;    //指定文本框中录入数据的类型
            switch (textDataType)
            {
                case 1:
                    dataType = DataType.KeyBoard;
                    break;
                case 2:
                    dataType = DataType.NumberAndLetter;
                    break;
                case 3:
                    dataType = DataType.Integer;
                    break;
                case 4:
                    dataType = DataType.PositiveInteger;
                    break;
                case 5:
                    dataType = DataType.Decimal;
                    break;
                case 6:
                    dataType = DataType.PositiveDecimal;
                    break;
                case 7:
                    dataType = DataType.Date;
                    break;
                case 8:
                    dataType = DataType.Money;
                    break;
                case 9:
                    dataType = DataType.Decimal;
                    break;
                case 10:
                    dataType = DataType.PositiveMoney;
                    break;
                case 11:
                    dataType = DataType.PositiveMoney;
                    break;
                case 12:
                    dataType = DataType.PositiveDecimal;
                    break;
            }
            return TextFileLimit(textBox, intLen, decLen,dataType);
        }
        #endregion
        #region 中性窗口文本框清空
        /// <summary>
        /// Looks up txtName followed by 0 up to count-1 among the direct children of form; for
        /// example, txtName "txt" with count 3 clears txt0, txt1 and txt2. Both Text and Tag are
        /// cleared. Each name must exist as a TextBox child, otherwise the lookup yields null or
        /// the cast throws.
        /// </summary>
        public static void ClearText(Control form,string txtName,int count)
        {
            for (int i = 0; i < count; i++)
            {
                ((TextBox)form.Controls[txtName + i]).Text = "";
                ((TextBox)form.Controls[txtName + i]).Tag = "";
            }
        }
        public static int GetTextIndex(string strName)
        {
            // Skips the first eight characters and parses the rest as an integer; for example,
            // "txtValue12" gives 12. A shorter name throws ArgumentOutOfRangeException, and a
            // non-numeric remainder throws FormatException.
            return Convert.ToInt32(strName.Substring(8));
        }
        /// <summary>
        /// 清楚容器内数据
        /// </summary>
        /// <param name="panel"></param>
        public static void ClearText(Control panel)
        {
            // Only direct children are cleared, not controls nested inside them. Every kind of
            // child has its Text emptied, including labels and buttons.
            foreach (Control control in panel.Controls)
            {
                control.Text = "";
            }
        }
        /// <summary>
        /// 窗口中TextBox控件的集合
        /// </summary>
        /// <param name="form"></param>
        public static ArrayList TextBoxCollection(System.Windows.Forms.Form  form)
        {
            ArrayList arrayList = new ArrayList();
            foreach (Control control in form.Controls)
            {
                // The exact type comparison excludes subclasses of TextBox. Only direct children
                // of the form are scanned, so text boxes inside panels or group boxes are not
                // collected.
                if (control.GetType() == typeof(System.Windows.Forms.TextBox))
                    arrayList.Add(control);
            }
            return arrayList;
        }

        #endregion
        #endregion
    }
}
