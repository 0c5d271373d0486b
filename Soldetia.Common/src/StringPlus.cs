/*
 * Static helpers for text length checks by character or by default-encoding byte count, padding,
 * splitting and joining, number and date formatting, trimming unwanted characters at the ends,
 * single-quote doubling for SQL text, full-width and half-width conversion, regex and ASCII
 * validators, WinForms key filters that read a TextBox's text and caret, Chinese uppercase money
 * amounts, and pinyin lookup through the PinYinConverter library. Most methods stand alone and
 * share no state. The length checks form one chain: IsNullCheckOut and IsNotNullCheckOut feed
 * IsCheckOut, which picks a byte or a character count. FN_ValidateString trims the end before the
 * start, and the string pinyin overload combines the per-character readings. The nested
 * DotNetTypeGUID class only exposes read-only type GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;
using Microsoft.International.Converters.PinYinConverter;//中文转拼音
namespace Soldetia.Common
{
    public class StringPlus
    {
        /// <summary>
        /// 取字符串的长度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStringLength(string str)
        {
            // Counts bytes in Encoding.Default, which on .NET Framework is the machine's ANSI code
            // page, so the same text can measure differently on different systems. On a
            // double-byte Chinese code page "中a" measures 3. A null str throws
            // ArgumentNullException.
            return System.Text.Encoding.Default.GetBytes(str).Length;
        }
        /// <summary>
        /// Null or empty text passes without a length check. A whitespace-only string is not empty
        /// here, so its length is still measured. Non-empty text goes to IsCheckOut with the same
        /// length and UNICODE flag.
        /// </summary>
        public static bool IsNullCheckOut(string str, int length, bool UNICODE)
        {
            if (string.IsNullOrEmpty(str))
                return true;
            return IsCheckOut(str, length, UNICODE);
        }
        /// <summary>
        /// Relies on this class's IsNullOrEmpty, which is true for text with non-blank content. So
        /// null, "" and "   " all return false, and only text with a non-space character reaches
        /// the length check.
        /// </summary>
        public static bool IsNotNullCheckOut(string str, int length, bool UNICODE)
        {
            if (!IsNullOrEmpty(str))
                return false;
            return IsCheckOut(str, length, UNICODE);
        }
        /// <summary>
        /// Returns true only when str is not null and still has characters after Trim. Null, "" and
        /// whitespace-only input such as " \t" give false.
        /// </summary>
        public static bool IsNullOrEmpty(string str)
        {
            if (str == null)
            {
                return false;
            }
            if (str.Trim().Length == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// UNICODE chooses the unit of measure: true compares the default-encoding byte count,
        /// false compares the .NET character count. In both branches a result equal to length
        /// passes.
        /// </summary>
        public static bool IsCheckOut(string str, int length, bool UNICODE)
        {
            if (UNICODE)
                return IsUnicodeCheckOut(str, length);
            return IsCheckOut(str, length);
        }
        /// <summary>
        /// 判断字符串长度不超出
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool IsUnicodeCheckOut(string str, int length)
        {
            // Passes when the byte count is at most length. With a double-byte code page "中文" is 4
            // bytes and fails a limit of 3, although it is only 2 characters.
            if (GetStringLength(str) <= length)
                return true;
            return false;
        }
        /// <summary>
        /// 判断ansi/utf-8字符串长度不超出
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static bool IsCheckOut(string str, int length)
        {
            // Counts UTF-16 code units, so each Chinese character counts 1 and "中文" passes a limit
            // of 2. A null str throws NullReferenceException.
            if (str.Length <= length)
                return true;
            return false;
        }
        /// <summary>
        /// 取编码前补零，保证长度
        /// </summary>
        /// <param name="code">编码数据</param>
        /// <param name="fillCode">填充字符</param>
        /// <param name="num">编码长度</param>
        public static string FillZero(string code, char fillCode, int num)
        {
            // PadLeft only adds characters: FillZero("42", '0', 5) gives "00042". A code already
            // longer than num comes back unchanged, not cut. A negative num throws
            // ArgumentOutOfRangeException.
            return code.PadLeft(num, fillCode); ;
        }
        /// <summary>
        /// 字符串转成编码数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string[] GetStrArray(string str)
        {
            // Empty entries are kept: "a,,b" gives three elements with an empty middle one, and ""
            // gives a single empty element.
            return str.Split(new char[] { ',' });
        }
        /// <summary>
        /// 字符串转成编码数组
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string[] GetStrArray(string str, int length)
        {
            // Computes the chunk count rounded up. A 10-character string with length 3 gives 10 %
            // 3 = 1, so 10 / 3 + 1 = 4 pieces of 3, 3, 3 and 1 characters. An empty string yields
            // an empty array, and length 0 throws DivideByZeroException.
            int ArrayLength = 0;
            if (str.Length % length == 0)
            {
                ArrayLength = str.Length / length;
            }
            else
            {
                ArrayLength = str.Length / length + 1;
            }
            string[] sArray = new string[ArrayLength];
            for (int i = 0; i < ArrayLength; i++)
            {
                // The last piece uses the one-argument Substring, so a shorter remainder, such as
                // the single character above, does not run past the end of the string.
                if (i == ArrayLength - 1)
                {
                    sArray[i] = str.Substring(length * i);
                    continue;
                }
                sArray[i] = str.Substring(length * i, length);
            }
            return sArray;
        }
        /// <summary>
        /// list转成字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="speater">分隔符</param>
        /// <returns></returns>
        public static string GetArrayStr(List<string> list, string speater)
        {
            // The separator goes between items only, never after the last one: ["a","b","c"] with
            // "," gives "a,b,c". An empty list gives "", and a single item comes back without a
            // separator.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i == list.Count - 1)//最后一个
                {
                    sb.Append(list[i]);
                    continue;
                }
                sb.Append(list[i]);
                sb.Append(speater);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取一个通过字符串格式化Double类型的格式
        /// </summary>
        /// <param name="decimalLength">小数位数</param>
        /// <param name="showPointLeft">是否显示数字前的0</param>
        /// <param name="showZero">是否显示数字后补0</param>
        /// <returns></returns>
        public static String GetNumericFormatString(int decimalLength, bool showPointLeft, bool showZero)
        {
            // Builds a composite format string. "{0:#." is five characters, so padding to
            // decimalLength + 5 appends exactly decimalLength placeholders. With 2, true, true it
            // gives "{0:0.00}", which prints 0.5 as "0.50". With 2, false, false it gives
            // "{0:#.##}", which prints 0.5 as ".5" and 1.5 as "1.5". '0' forces a digit in its
            // position; '#' shows one only when it is significant.
            String formater = "{0:#.";
            if (showPointLeft)
            {
                formater = "{0:0.";
            }
            if (showZero)
            {
                formater = formater.PadRight(decimalLength + 5, '0');
            }
            else
            {
                formater = formater.PadRight(decimalLength + 5, '#');
            }
            return formater + "}";
        }

        /// <summary>
        /// 格式化输出金额
        /// </summary>
        /// <param name="decimalLength">保留几位小数</param>
        /// <param name="showPointLeft">在小数点前是否显示0</param>
        /// <param name="showZero">是否显示多余的零</param>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string FormatNumeric(int decimalLength, bool showPointLeft, bool showZero, object value)
        {
            // Formats value with the pattern above through string.Format, rounding to
            // decimalLength places. string.Format uses the current culture, so the decimal
            // separator follows the thread's culture.
            return string.Format(GetNumericFormatString(decimalLength, showPointLeft, showZero), value);
        }
        /// <summary>
        /// 通过小数的方式反回值得字符串,智能处理0和一显示为bool的效果
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>处理好后的字符串</returns>
        public static string FormatValue(object value)
        {
            // Switches on the full runtime type name, so only exact System.Decimal, Double, Single
            // and Byte get special handling. Everything else, including bool, uses ToString. A
            // null value throws NullReferenceException at GetType.
            switch (value.GetType().ToString())
            {
                case "System.Decimal":
                case "System.Double":
                case "System.Single":
                    // Only text with a '.' after its first character is trimmed, so an integral
                    // value such as 120m keeps its zeros instead of becoming "12". Under a culture
                    // whose decimal separator is a comma there is no '.', and the value is
                    // returned as ToString gives it.
                    if (value.ToString().IndexOf('.') > 0)
                    {
                        //去除小数部分的0
                        string backValue = value.ToString().TrimEnd(new char[] { '0' });
                        // After trimming, 12.500m reads "12.5" and is returned as is. 3.00m reads
                        // "3.", and this check drops the bare point, giving "3".
                        if (backValue.IndexOf('.') == backValue.Length - 1)
                        {
                            //去除小数点
                            return backValue.Substring(0, backValue.Length - 1);
                        }
                        else
                        {
                            return backValue;
                        }
                    }
                    else
                    {
                        return value.ToString();
                    }
                // Convert.ToBoolean on a byte is true for any non-zero value, so 0 gives "0" while
                // 1 and 200 both give "1".
                case "System.Byte":
                    if (Convert.ToBoolean(value))
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                default:
                    return value.ToString();
            }
        }
        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="value">时间值</param>
        /// <param name="format">格式化</param>
        /// <returns>格式化后的时间字符串</returns>
        public static string FormatValue(DateTime value, string format)
        {
            // The format string and the current culture together decide names and separators. For
            // example "yyyy-MM-dd" prints hyphens with a zero-padded month and day.
            return value.ToString(format);
        }

        /// <summary>
        /// Trims the end first, then the start, removing characters not found in validateChars.
        /// Characters between the first and last allowed ones stay, even disallowed ones. With
        /// digits only, "#1a2#" gives "1a2".
        /// </summary>
        public static String FN_ValidateString(String value, params char[] validateChars)
        {
            value = FN_ValidateStringEnd(value, validateChars);
            return FN_ValidateStringStart(value, validateChars);
        }
        /// <summary>
        /// 只验证0-9 a-z 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String FN_ValidateString(String value)
        {
            // Uses the default set of digits and lower-case letters. The scans compare against the
            // lower-cased text, so upper-case letters are kept too: "--Ab1!!" gives "Ab1".
            value = FN_ValidateStringEnd(value);
            return FN_ValidateStringStart(value);
        }
        /// <summary>
        /// 只验证结尾
        /// </summary>
        /// <param name="value"></param>
        /// <param name="validateChars"></param>
        /// <returns></returns>
        public static String FN_ValidateStringEnd(String value, params char[] validateChars)
        {
            // A null or empty set returns value as is rather than stripping every character.
            if (validateChars == null || validateChars.Length == 0) return value;
            // Walks backwards from the last character. The inner loop leaves j equal to
            // validateChars.Length only when the character is not in the set, so the walk
            // continues, and it stops at the first allowed character. If no character is allowed,
            // end reaches -1 and the result is "". With digits only, "x12;;" stops at index 2 and
            // returns "x12".
            int end = value.Length - 1;
            // Matching uses this lower-cased copy while the cut is taken from the original value.
            // The set should therefore list lower-case letters; an upper-case entry such as 'A'
            // never matches.
            string lowerString = value.ToLower();
            while (end >= 0)
            {
                int j = 0;
                for (char testChar = lowerString[end]; j < validateChars.Length; ++j)
                {
                    if (validateChars[j] == testChar)
                    {
                        break;
                    }
                }

                if (j != validateChars.Length)
                {
                    break;
                }
                --end;
            }
            return value.Substring(0, end + 1);
        }
        /// <summary>
        /// 只验证结尾
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String FN_ValidateStringEnd(String value)
        {
            char[] validateChars = "0123456789abcdefghijklmnopqrstuvwxyz".ToCharArray();
            return FN_ValidateStringEnd(value, validateChars);
        }
        /// <summary>
        /// 只验证开头
        /// </summary>
        /// <param name="value"></param>
        /// <param name="validateChars"></param>
        /// <returns></returns>
        public static String FN_ValidateStringStart(String value, params char[] validateChars)
        {
            // Same empty-set rule as the end trim: a null or empty set returns value unchanged.
            if (validateChars == null || validateChars.Length == 0) return value;

            int end = value.Length - 1;
            int start = 0;
            string lowerString = value.ToLower();
            // Walks forward to the first character found in the set. If there is none, start
            // reaches value.Length and Substring returns "". With digits only, ";;12x" stops at
            // index 2 and returns "12x".
            while (start < value.Length)
            {
                int j = 0;
                for (char testChar = lowerString[start]; j < validateChars.Length; ++j)
                {
                    if (validateChars[j] == testChar)
                    {
                        break;
                    }
                }

                if (j != validateChars.Length)
                {
                    break;
                }
                ++start;
            }
            return value.Substring(start);
        }
        /// <summary>
        /// 只验证开头
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String FN_ValidateStringStart(String value)
        {
            // Same default set as the end trim; upper-case letters match through the lower-cased
            // comparison.
            char[] validateChars = "0123456789abcdefghijklmnopqrstuvwxyz".ToCharArray();
            return FN_ValidateStringStart(value, validateChars);
        }

        /// <summary>
        /// 主要处理字符串验证，去掉首尾的特殊字符串；
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FN_ValidateKeys(string value)
        {
            // The parameterless Trim removes all Unicode white space. This list also removes '\0',
            // '\a' and '\b', but leaves others such as the vertical tab or the ideographic space
            // U+3000. Only the ends change: "\0 a b\r\n" gives "a b".
            char[] cSpeChars = new char[]{
				'\0',//null
				'\a',//响铃
				'\b',//退格
				'\t',//制表符
				'\n',//换行符
				'\r',//回车符
				' ',//空格
				};
            return value.Trim(cSpeChars);
        }
        /// <summary>
        /// 主要处理字符串验证，去掉尾的特殊字符串；
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FN_ValidateKeysEnd(string value)
        {
            // Same character list as FN_ValidateKeys, removed from the end only: " a \n" gives "
            // a".
            char[] cSpeChars = new char[]{
				'\0',//null
				'\a',//响铃
				'\b',//退格
				'\t',//制表符
				'\n',//换行符
				'\r',//回车符
				' ',//空格
				};
            return value.TrimEnd(cSpeChars);
        }
        /// <summary>
        /// 主要处理字符串验证，去掉首的特殊字符串；
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FN_ValidateKeysStart(string value)
        {
            // Same character list, removed from the start only: " a \n" gives "a \n".
            char[] cSpeChars = new char[]{
				'\0',//null
				'\a',//响铃
				'\b',//退格
				'\t',//制表符
				'\n',//换行符
				'\r',//回车符
				' ',//空格
				};
            return value.TrimStart(cSpeChars);
        }


        /// <summary>
        /// Cuts at the last comma and drops it with everything after it: "a,b,c" gives "a,b", and
        /// "a,b," gives "a,b". With no comma, LastIndexOf returns -1 and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string DelLastComma(string str)
        {
            //return the string
            return str.Substring(0, str.LastIndexOf(","));
        }
        /// <summary>
        /// Same cut at the last occurrence of strchar: "a;b;c" with ";" gives "a;b". If strchar
        /// does not occur, Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public static string DelLastChar(string str, string strchar)
        {
            //return the string
            return str.Substring(0, str.LastIndexOf(strchar));
        }
        /// <summary>
        /// 替换一些数据库不需要的字符串
        /// </summary>
        /// <param name="context">要替换的字符串</param>
        /// <returns></returns>
        public static string ConvertToDBString(string context)
        {
            // Doubles each single quote so the text can sit inside a single-quoted SQL literal:
            // it's becomes it''s. Null comes back as null instead of throwing.
            if (context == null)
            {
                return null;
            }
            return context.Replace("'", "''");
        }


        /// <summary>
        /// 格式化特殊字符,入库前的处理
        /// </summary>
        /// <param name="context">字符串</param>
        /// <returns></returns>
        public static string ToDBString(string context)
        {
            // Same quote doubling as ConvertToDBString, with the same null passthrough.
            if (context == null)
            {
                return null;
            }
            return context.Replace("'", "''");
        }

        /**//// <summary>
            /// 过滤提供的参数。
            /// </summary>
            /// <param name="match"></param>
            /// <returns></returns>
        private string FilterParameter(System.Text.RegularExpressions.Match match)
        {
            // The signature matches MatchEvaluator. Given to Regex.Replace, it turns every match
            // into "?" whatever the matched text.
            return "?";
        }
        /**//// <summary>
            /// 将 DbType 对象转换成 System.Type。
            /// </summary>
            /// <param name="type"> DbType 对象。</param>
            /// <returns> System.Type 对象。</returns>
        protected System.Type ToDotNetType(System.Data.DbType type)
        {
            // Maps each DbType to the CLR type that holds its values. Several DbTypes share one
            // target; for example Currency and Decimal both give System.Decimal.
            switch (type)
            {
                case System.Data.DbType.Binary:
                    // Time, Date and DateTime all map to DateTime. Unlisted DbType values map to
                    // Object.
                    return typeof(System.Array);
                case System.Data.DbType.Boolean:
                    return typeof(System.Boolean);
                case System.Data.DbType.Byte:
                    return typeof(System.Byte);
                case System.Data.DbType.Currency:
                    return typeof(System.Decimal);
                case System.Data.DbType.Date:
                    return typeof(System.DateTime);
                case System.Data.DbType.DateTime:
                    return typeof(System.DateTime);
                case System.Data.DbType.Decimal:
                    return typeof(System.Decimal);
                case System.Data.DbType.Double:
                    return typeof(System.Double);
                case System.Data.DbType.Guid:
                    return typeof(System.Guid);
                case System.Data.DbType.Int16:
                    return typeof(System.Int16);
                case System.Data.DbType.Int32:
                    return typeof(System.Int32);
                case System.Data.DbType.Int64:
                    return typeof(System.Int64);
                case System.Data.DbType.Object:
                    return typeof(System.Object);
                case System.Data.DbType.SByte:
                    return typeof(System.SByte);
                case System.Data.DbType.Single:
                    return typeof(System.Single);
                case System.Data.DbType.String:
                    return typeof(System.String);
                case System.Data.DbType.Time:
                    return typeof(System.DateTime);
                case System.Data.DbType.UInt16:
                    return typeof(System.UInt16);
                case System.Data.DbType.UInt32:
                    return typeof(System.UInt32);
                case System.Data.DbType.UInt64:
                    return typeof(System.UInt64);
                // All four string kinds (String, AnsiString and both fixed-length forms) map to
                // System.String, since the CLR has a single string type whatever the encoding or
                // padding.
                case System.Data.DbType.AnsiString:
                    return typeof(System.String);
                case System.Data.DbType.AnsiStringFixedLength:
                    return typeof(System.String);
                case System.Data.DbType.StringFixedLength:
                    return typeof(System.String);
                default:
                    return typeof(System.Object);
            }
        }
        /// <summary>
        /// 判断字符串中是否包含全角字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool isSBC(string input)
        {
            // Returns true at the first ideographic space U+3000 (12288), or at a character
            // strictly between U+FF00 and U+FF5F. That is U+FF01 to U+FF5E, the full-width forms
            // of '!' through '~'. Full-width CJK ideographs are outside this range, so "中文" gives
            // false. An empty string gives false.
            bool hasSBC = false;
            char[] c = input.ToCharArray();
            foreach (char ch in c)
            {
                if (ch == 12288)
                {
                    hasSBC = true;
                    break;
                }
                if ((ch > 65280) && (ch < 65375))
                {
                    hasSBC = true;
                    break;
                }

            }
            return hasSBC;
        }
        /// <summary>
        /// 半角转换为全角 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public String ToSBC(String input)
        {
            //半角转全角：   
            char[] c = input.ToCharArray();
            // Space becomes the ideographic space U+3000. Every other code unit below 127 is
            // shifted up by 65248 (0xFEE0) into the full-width block, so 'A' (65) becomes U+FF21.
            // Characters from 127 upward, including Chinese, are copied unchanged.
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == ' ')
                {
                    c[i] = '\u3000';//全半角空格
                }
                else if (c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);

        }
        /// <summary>
        /// 全角转换为半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public String ToDBC(String input)
        {
            //全角转半角：   
            //鉴于数字和英文的全角字符不连号，所以全角转为半角有点麻烦，这里提供一种解决方案：   
            char[] c = input.ToCharArray();
            // Reverses ToSBC. U+3000 becomes a space, and U+FF01 to U+FF5E move down by 65248, so
            // U+FF21 becomes 'A'. All other characters stay, so for printable ASCII
            // ToDBC(ToSBC(s)) returns s.
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == '\u3000')
                {
                    c[i] = ' ';
                }
                else if (c[i] > '\uFF00' && c[i] < '\uFF5F')
                    c[i] = (char)(c[i] - 65248);

            }
            return new string(c);
        }
        /// <summary>
        /// 数字字符串
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        public static bool IsNumber(string strNumber)
        {
            // '*' allows zero digits, so "" returns true. Only ASCII 0-9 count. A null argument
            // throws ArgumentNullException from Regex.IsMatch.
            Regex regex = new Regex(@"^[0-9]*$");
            return regex.IsMatch(strNumber);
        }
        /// <summary>
        /// 数字 浮点
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>

        public static bool IsDouble(string text)
        {
            // Matches an optional sign, at least one digit, then an optional fraction with at
            // least one digit. "-1.5" and "+3" pass; "1.", ".5" and "1e3" fail. Without
            // RegexOptions.ECMAScript, \d also matches non-ASCII Unicode digits such as full-width
            // ones.
            Regex regex = new Regex(@"^(-|\+)?\d+(\.\d+)?$", RegexOptions.Compiled);
            return regex.IsMatch(text);
        }
        /// <summary>
        /// 自然数
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static bool isNNumber(string number)
        {
            // Both ends are anchored, so only digits match. For example, "12ab" does not.
            Regex regex = new Regex(@"^\d{1,}$", RegexOptions.Compiled);
            // At least one digit is required, so "" gives false while "0" gives true. \d is
            // Unicode-aware here as well.
            return regex.IsMatch(number);
        }
        /// <summary>
        /// Email地址
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool isEmail(string email)
        {
            Regex regex = new Regex(@"^([\w\-\.]+)@((\[([0-9]{1,3}\.){3}[0-9]{1,3}\])|(([\w\-]+\.)+)([a-zA-Z]{2,4}))$", RegexOptions.Compiled);
            return regex.IsMatch(email);
        }
        /// <summary>
        /// 邮编
        /// </summary>
        /// <param name="postcode"></param>
        /// <returns></returns>
        public static bool isPostCode(string postcode)
        {
            // Exactly six digits and nothing else: "100080" passes, while "10008" and "100 080"
            // fail.
            Regex regex = new Regex(@"^\d{6}$", RegexOptions.Compiled);
            return regex.IsMatch(postcode);
        }
        /// <summary>
        /// 身份证
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        public static bool isCard(string card)
        {
            // Only the length and the month and day digits are checked; no other character is
            // examined. A day up to 31 is accepted with any month. The IsNumber test runs first
            // and || short-circuits, so Convert.ToInt32 only ever sees digits. An 18-character
            // value whose characters at indices 10 to 13 are "0307" passes; "1307" fails on the
            // month and "0300" on the day.
            if (card.Length == 18)
            {
                // In an 18-character number, positions 10 to 11 hold the month (1 to 12) and 12 to
                // 13 the day (1 to 31). These parts must be digits.
                if (!IsNumber(card.Substring(10, 4)) || (Convert.ToInt32(card.Substring(10, 2)) > 12) || (Convert.ToInt32(card.Substring(12, 2)) > 31) || Convert.ToInt32(card.Substring(10, 2)) == 0 || Convert.ToInt32(card.Substring(12, 2)) == 0)
                {
                    return false;
                }
                return true;
            }
            // For 15 characters the month sits at indices 8 to 9 and the day at 10 to 11, with the
            // same ranges and order of checks. Any other length returns false.
            if (card.Length == 15)
            {
                if (!IsNumber(card.Substring(8, 4)) || (Convert.ToInt32(card.Substring(8, 2)) > 12) || (Convert.ToInt32(card.Substring(10, 2)) > 31) || Convert.ToInt32(card.Substring(8, 2)) == 0 || Convert.ToInt32(card.Substring(10, 2)) == 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary >
        /// 秒转换成时分秒
        /// </summary >
        /// <param name="second">秒数</param >
        /// <returns>时分秒</returns >
        public static string GetStringFromSecond(int second)
        {
            // Integer division splits the total. 3725 gives hour 1, minute (3725 - 3600) / 60 = 2
            // and second 5, so "01:02:05". Hours do not wrap at 24: 90000 gives "25:00:00", and
            // 100 or more hours print three or more digits.
            int hour = second / 3600;
            string time_h = "";
            if (hour < 10)
            {
                time_h = "0" + hour.ToString();
            }
            else
            {
                time_h = hour.ToString();
            }
            int minute = (second - hour * 3600) / 60;
            string time_m = "";
            if (minute < 10)
            {
                time_m = "0" + minute.ToString();
            }
            else
            {
                time_m = minute.ToString();
            }
            int restSecond = (second - hour * 3600 - minute * 60);
            string time_S = "";
            if (restSecond < 10)
            {
                time_S = "0" + restSecond.ToString();
            }
            else
            {
                time_S = restSecond.ToString();
            }
            return time_h + ":" + time_m + ":" + time_S;
        }





        /// <summary>
        /// 电话号码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public static bool isPhone(string phone)
        {
            // The two groups add up to 10 to 12 digits in a row, so any all-digit string of that
            // length passes, such as "01012345678". Separators such as '-' or spaces make it fail.
            Regex regex = new Regex(@"^(\d{3,4})\d{7,8}$", RegexOptions.Compiled);
            return regex.IsMatch(phone);
        }

        /// <summary>
        /// 检测是否符合移动电话号码格式
        /// </summary>
        /// <param name="Mobile">要检测的字符串</param>
        /// <returns>bool</returns>
        public static bool isMobile(string Mobile)
        {
            // Allows an optional leading 0, then 1, then 3 or 5, then nine digits. "13812345678"
            // passes; "18812345678" does not.
            Regex regex = new Regex(@"^0?1[3|5]\d{9}$", RegexOptions.Compiled);
            return regex.IsMatch(Mobile);
        }



        /// <summary>
        /// 身份证验证
        /// </summary>
        /// <param name="IsIdentity">身份证 带x</param>
        /// <returns>bool</returns>
        public static bool isIdentity(string IsIdentity)
        {
            // Accepts 15 or 18 digits, or 17 digits followed by a lower-case x.
            Regex regex = new Regex(@"^(\d{15}|(\d{17}x)|\d{18})$", RegexOptions.Compiled);
            // Unlike isCard, no date fields are checked, and an upper-case 'X' at the end is
            // rejected.
            return regex.IsMatch(IsIdentity);
        }



        /// <summary>
        /// 判断字符串中包含的字符个数(不管是单字节还是双字节的字符)
        /// </summary>
        /// <param name="Text">要判断的字符串</param>
        /// <returns>int</returns>
        public static int StringLength(string Text)
        {
            // Counts encoded bytes, not characters, so on a double-byte Chinese code page "中a"
            // gives 3. The result equals GetStringLength, but no byte array is built.
            return System.Text.Encoding.Default.GetByteCount(Text);
        }
        /// <summary>
        /// 判断文本串是否为数字位(0,1,2,3,4,5,6,7,8,9)
        /// </summary>
        /// <param name="text">文本串 </param>
        /// <returns>真：为数字位，假：为非数字位</returns>
        public static bool IsInteger(string text)
        {
            // ASCIIEncoding replaces each non-ASCII character with '?' (63), which fails the 48 to
            // 57 range, so full-width digits are rejected. "123" gives true; "-1" and "" give
            // false.
            if (text == null || text.Length == 0) return false;
            ASCIIEncoding akey = new ASCIIEncoding();
            Byte[] b = akey.GetBytes(text);
            foreach (byte v in b)
            {
                if (v < 48 || v > 57)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 判断字符是否为数字Textbox专用
        /// </summary>
        /// <param name="key">字符 </param>
        /// <returns>真：为数字，假：为非数字</returns>
        public static bool IsInteger(char key)
        {
            // Accepts ASCII digits '0' to '9' and backspace (8), so a key filter built on it still
            // lets the user delete.
            int AscKey = Convert.ToInt32(key);
            if ((AscKey < 48 || AscKey > 57) && AscKey != 8)
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// 判断文本串是否为数字位(非负整数：正整数 0)
        /// </summary>
        /// <param name="text">文本串 </param>
        /// <returns>真：为数字位，假：为非数字位</returns>
        public static bool IsNegativeInt(string text)
        {
            // The checks below give these rules. One-character text is true only for '1' to '9'.
            // In longer text every character must be a digit or '-', and a '-' is refused when the
            // second character is '0'. So "-5" and "10" give true, while "0", "-" and "-05" give
            // false.
            if (text == null || text.Length == 0) return false;
            ASCIIEncoding akey = new ASCIIEncoding();
            Byte[] b = akey.GetBytes(text);
            foreach (byte v in b)
            {
                // Rejects the single characters '-' (45) and '0' (48).
                if (b.Length == 1 && (v == 45 || v == 48))
                {
                    return false;
                }
                if (b.Length > 1)
                {
                    // && binds tighter than ||, so a non-digit fails unless it is '-' and the
                    // second character is not "0". Digits always pass this test.
                    if ((v < 48 || v > 57) && (v != 45 || (text.Substring(1, 1) == "0")))
                    {
                        return false;
                    }
                }
                else
                {
                    // One-character text: after the check above, only the digits '1' to '9' can
                    // pass.
                    if (v < 48 || (v > 57 && v != 45))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 判断字符是否为数字Textbox专用
        /// </summary>
        /// <param name="key">字符 </param>
        /// <returns>真：为数字，假：为非数字</returns>
        public static bool IsNegativeInt(char key, TextBox textBoxs)
        {
            // Accepts digits and backspace, and accepts '-' only while the caret (SelectionStart)
            // is at position 0, so a minus can only be typed at the front.
            int AscKey = Convert.ToInt32(key);
            if ((AscKey < 48 || AscKey > 57) && (AscKey != 45 || (textBoxs.SelectionStart != 0)) && AscKey != 8)
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 判断文本串是否为数字位(0,1,2,3,4,5,6,7,8,9),(a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z),(A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z)
        /// </summary>
        /// <param name="text">文本串 </param>
        /// <returns>真：为数字位，假：为非数字位</returns>
        public static bool IsNumString(string text)
        {
            // && binds tighter than ||, so the test fails for anything below '0', between '9' and
            // 'A', between 'Z' and 'a', or above 'z'. Non-ASCII characters become '?' and fail.
            // "abC9" gives true and "a_b" gives false.
            if (text == null || text.Length == 0) return false;
            ASCIIEncoding akey = new ASCIIEncoding();
            Byte[] b = akey.GetBytes(text);
            foreach (byte v in b)
            {
                if (v < 48 || v > 57 && v < 65 || v > 90 && v < 97 || v > 122)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 判断字符是否为数字Textbox专用
        /// </summary>
        /// <param name="key">字符 </param>
        /// <returns>真：为数字，假：为非数字</returns>
        public static bool IsNumString(char key)
        {
            int AscKey = Convert.ToInt32(key);
            // Same letter and digit ranges as the string overload, plus backspace (8).
            if ((AscKey < 48 || AscKey > 57) && (AscKey < 65 || AscKey > 90) && (AscKey < 97 || AscKey > 122) && AscKey != 8)
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// 判断字符是否为中文字符
        /// </summary>
        /// <param name="key">字符 </param>
        /// <returns>真：为中文，假：为非中文</returns>
        public static bool IsChineseChar(char key)
        {
            // '中' gives true and 'a' (97) gives false. Full-width letters such as U+FF21 also fall
            // inside the range.
            int AscKey = Convert.ToInt32(key);
            // Chinese characters lie in the range \u0391 to \uFFE5, as in the string overload.
            if (AscKey < 0x0391 || AscKey > 0xFFE5)
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// 判断文本串是否为中文字符(正则表达式范围：[\u0391-\uFFE5])
        /// </summary>
        /// <param name="text">文本串 </param>
        /// <returns>真：为中文，假：为非中文</returns>
        public static bool IsChineseChar(string text)
        {
            // Null or empty text returns false; otherwise every character must lie in the range.
            if (text == null || text.Length == 0) return false;
            ASCIIEncoding akey = new ASCIIEncoding();
            Byte[] b = akey.GetBytes(text);
            // Each character is checked itself: ASCII bytes are always within 0 to 255.
            foreach (char v in text)
            {
                // "中文" gives true; "中a" gives false because 'a' lies below U+0391.
                if (v < '\u0391' || v > '\uFFE5')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断文本串是否为数字时间类型
        /// </summary>
        /// <param name="key">文本串 </param>
        /// <returns>真：为数字，假：为非数字</returns>
        public static bool IsDateTime(char key)
        {
            // Accepts digits, backspace (8) and '-' (45), the characters of a hyphen-separated
            // date.
            int AscKey = Convert.ToInt32(key);
            if ((AscKey < 48 || AscKey > 57) && AscKey != 8 && AscKey != 45)
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// 判断文本串是否符合时间格式1900-01-01
        /// </summary>
        /// <param name="text">文本串 </param>
        /// <returns>真：符合，假：不符合</returns>
        public static bool IsDateTime(string text)
        {
            // Convert.ToDateTime parses with the current culture, so any format that culture
            // accepts passes, such as a slash-separated date with a time, not only the hyphen
            // form. A null string converts to DateTime.MinValue and returns true. Only
            // FormatException is caught.
            try
            {
                Convert.ToDateTime(text);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
        /// <summary>
        /// 判断字符是否为数字Textbox专用
        /// </summary>
        /// <param name="key">字符 </param>
        /// <returns>真：为数字，假：为非数字</returns>
        public static bool IsNumDouble(char key, TextBox textBoxs)
        {
            // strLength is the number of pieces after splitting on '.', so a value above 1 means
            // the text already has a point.
            int AscKey = Convert.ToInt32(key);
            int strLength = textBoxs.Text.Split(new char[] { '.' }).Length;

            // Refuses a '.' typed right after a leading '-' (caret at 1 with a '-' in the text),
            // so "-.5" cannot be entered.
            if (textBoxs.Text.Split(new char[] { '-' }).Length > 1 && AscKey == 46 && textBoxs.SelectionStart == 1)
            {
                return false;
            }

            // Digits and backspace always pass. '.' passes only once and not at the front, and '-'
            // only at caret 0. With text "12" and caret 2, '.' is accepted; with "1.2", another
            // '.' is refused.
            if ((AscKey < 48 || AscKey > 57) && AscKey != 8
                && ((AscKey != 46 || strLength > 1 || textBoxs.SelectionStart == 0) && (AscKey != 45 || textBoxs.SelectionStart != 0)))
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// 判断字符是否为数字Textbox专用
        /// </summary>
        /// <param name="key">字符 </param>
        /// <returns>真：为数字，假：为非数字</returns>
        public static bool IsDouble(char key, TextBox textBoxs)
        {
            // Same rules as IsNumDouble without the minus: digits, backspace, and a single '.' not
            // at the start.
            int AscKey = Convert.ToInt32(key);
            int strLength = textBoxs.Text.Split(new char[] { '.' }).Length;


            if ((AscKey < 48 || AscKey > 57) && AscKey != 8 && (AscKey != 46 || strLength > 1 || textBoxs.SelectionStart == 0))
            {
                return false;
            }
            else
                return true;

        }
        /// <summary>
        /// 将金额(不超过9999999999999.99的数)转换成大写
        /// </summary>
        /// <param name="Money">金额数</param>
        /// <returns></returns>
        public static string GetNumToUpper(decimal Money)
        {
            // Converts an amount into Chinese financial uppercase. The value is rounded to two
            // places, made positive and scaled by 100 into a string of cents. Each digit is then
            // read from the left, with a unit chosen by its distance from the right end. Zeros
            // collapse into at most one 零, the units 亿, 万 and 元 are kept, trailing 零 are removed,
            // 整 follows a final 元 or 角, and 负 marks a negative amount. Example: 1005.30 becomes
            // 壹仟零伍元叁角整.
            string strLower = "";      // 数字的大写字符集
            string strUnit = "";
            int LowerLen = 0;         // 数的长度
            int digit = 0;             // 每一位的数值
            string digitChar = "";           // 每一位的汉字
            string unitChar = "";           // 每一位的字符单位
            decimal newMoney;
            string strInteger = "";
            string strUpper = "";       // 大写的字符串变量

            // The value as passed in is kept only for the sign test at the end, because Money is
            // replaced by its rounded absolute value.
            newMoney = Money;
            // "#.00" rounds to two places. ToString and ToDecimal both use the current culture, so
            // the round trip matches. Zero and negatives take the second branch, where multiplying
            // by -1 gives the absolute value; zero stays zero.
            if (Money > 0)
                Money = Convert.ToDecimal(Money.ToString("#.00"));//保存小数点后两位
            else
                Money = Convert.ToDecimal(Money.ToString("#.00")) * -1;
            strLower = "零壹贰叁肆伍陆柒捌玖";                                //数字的大写字符集
            // A digit's unit is chosen by its position from the right. Index 0 is 分, 1 is 角, 2 is
            // 元, then 拾 佰 仟 万 拾 佰 仟 亿 拾 佰 仟 万, 15 units in all.
            strUnit = "分角元拾佰仟万拾佰仟亿拾佰仟万";                          //数字的单位字符集

            // The limit keeps the cents string at 15 digits or fewer, so the unit index never
            // passes the last unit. Larger magnitudes, positive or negative, return "-------".
            if (Money <= 9999999999999.99m)                                              //数字最大极值
            {
                // "#" never writes leading zeros, so the first digit read is non-zero. strUpper
                // therefore already holds two characters when the first zero is processed, which
                // the Substring calls on its tail rely on. A zero amount gives "" and skips the
                // loop.
                strInteger = (Money * 100).ToString("#");  //将金额保留两位小数去掉小数点位数组合成整数型数值
                LowerLen = strInteger.Length;                           //计算字符的长度

                for (int i = 0; i <= LowerLen - 1; i++)                 //循环从高位开始判断处理字符串中的每一个数
                {
                    digit = Convert.ToInt32(strInteger.Substring(i, 1));//将字符窜中的每一数转换成数字类型
                    digitChar = strLower.Substring(digit, 1);//从大写字符集中取出每一位的大写汉字
                    // For 1005.30 the cents string is "100530", length 6. The first digit takes
                    // unit index 5 (仟) and the last takes index 0 (分).
                    unitChar = strUnit.Substring((LowerLen - i) - 1, 1);//从单位字符集中取出单位

                    if (digitChar != "零")                   //如果大写字符不是零
                    {
                        strUpper = strUpper + digitChar + unitChar;  //给金额大写字符串加上每一位的大写字符和每一位的单位
                    }
                    else//如果大写字符是零
                    {
                        // Because digitChar is always "零" in this branch, any run of 零 already at the
                        // end is dropped before the next unit or 零 is added. This keeps at most
                        // one 零 between non-zero digits.
                        if (unitChar == "亿" || unitChar == "万" || unitChar == "元" || digitChar == "零")   //去掉结尾多余的零
                        {
                            // For 1005, the zero in the 佰 place appends 零. The zero in the 拾 place
                            // removes that 零 here and appends one again, leaving 壹仟零 before 伍元 is
                            // added.
                            while (strUpper.Substring(strUpper.Length - 1, 1).ToString().Equals("零"))
                            {
                                strUpper = strUpper.Substring(0, strUpper.Length - 1);
                            }
                        }

                        // For example, 100000 gives 壹拾万元整. The 万 is skipped right after 亿, so
                        // 100000000 reads 壹亿元整 with no 万.
                        if (unitChar == "亿" || ((unitChar == "万") && strUpper.Substring(strUpper.Length - 1, 1) != "亿") || unitChar == "元")   //零字加单位如果是亿、万、元则加上单位
                        {
                            strUpper = strUpper + unitChar;
                        }
                        else
                        {
                            // Otherwise a 零 is appended unless strUpper ends in 亿, so zeros in the
                            // 万 group after 亿 leave no mark. The first test also lets 零 through
                            // when the second-last character is 零.
                            if ((strUpper.Substring(strUpper.Length - 2, 2)).Substring(0, 1) == "零" || strUpper.Substring(strUpper.Length - 1, 1) != "亿")
                            {
                                strUpper = strUpper + digitChar;
                            }
                        }
                    }
                }
                // After the loop, any trailing 零 from the cents digits is removed, then 整 is added
                // if the text ends in 元 or 角. 0.50 reads 伍角零 before this step and 伍角整 after it.
                if (strUpper.Length > 1)
                {
                    while (strUpper.Substring(strUpper.Length - 1, 1).ToString().Equals("零"))
                    {
                        strUpper = strUpper.Substring(0, strUpper.Length - 1);
                    }
                    if (strUpper.Substring(strUpper.Length - 1, 1) == "元" || strUpper.Substring(strUpper.Length - 1, 1) == "角")             //以零结束要加上整
                    {
                        strUpper = strUpper + "整";
                    }
                }

                // The sign comes from the value as passed in; an exact zero gives 零元整.
                if (newMoney > 0)
                {
                    return strUpper;
                }
                else if (newMoney < 0)
                {
                    return "负" + strUpper;
                }
                else
                {
                    return "零元整";
                }
            }
            else
            {
                return "-------";
            }
        }

        /// <summary>
        /// transform string value to integer
        /// </summary>
        /// <param name="money">money</param>
        /// <returns>money</returns>
        public static double GetUpInt(string money)
        {
            double dblVal = System.Convert.ToDouble(money);
            return System.Math.Ceiling(dblVal);
        }
        /// <summary>
        /// 单引号处理
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsPingb(char key)
        {
            // Returns false only for a single quote. Every other character, including backspace,
            // gives true.
            if (key == '\'')
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 判断数字小数点位数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="textBoxs"></param>
        /// <param name="intCount"></param>
        /// <param name="douCount"></param>
        /// <returns></returns>
        public static bool IsDec(char key, TextBox textBoxs, int intCount, int douCount)
        {
            // Key filter that also caps the integer part at intCount characters and the decimals
            // at douCount. When a key would exceed a cap, it rewrites textBoxs.Text to the capped
            // value and returns false. The sign and point rules are the same as in IsNumDouble.
            int AscKey = Convert.ToInt32(key);

            // More than one piece means the text already has a '.'.
            int strLength = textBoxs.Text.Split(new char[] { '.' }).Length;

            string text = textBoxs.Text;

            string newText = "";
            int pointIndex = text.IndexOf(".");


            if (textBoxs.Text.Split(new char[] { '-' }).Length > 1 && AscKey == 46 && textBoxs.SelectionStart == 1)
            {
                return false;
            }

            if ((AscKey < 48 || AscKey > 57) && AscKey != 8
                && ((AscKey != 46 || strLength > 1 || textBoxs.SelectionStart == 0) && (AscKey != 45 || textBoxs.SelectionStart != 0)))
            {
                return false;
            }
            else
            {
                // Backspace is refused when the caret sits just after the point and decimals
                // follow it. This keeps the point from being deleted, which would join the
                // decimals onto the integer part.
                if (AscKey == 8)
                {
                    if (text.Split(new char[] { '.' }).Length > 1)
                    {
                        if (text.Split(new char[] { '.' })[1].Length > 0)
                        {
                            if (pointIndex == textBoxs.SelectionStart - 1)
                            {
                                return false;
                            }
                        }
                    }
                }
                // Without a point, once the text is intCount long, any key other than '.' or
                // backspace is refused and the text is cut to intCount characters. With intCount
                // 3, "123" plus '4' stays "123". text.Length also counts a leading '-'.
                if (AscKey != 46 && pointIndex == -1 && text.Length >= intCount)
                {
                    if (!((AscKey == 8)))
                    {
                        newText = text.Substring(0, intCount);
                        textBoxs.Text = newText;
                        return false;
                    }
                }
                //第一个判断限制小数点后的位数
                if (AscKey != 46 && pointIndex > 0)
                {
                    if (!(AscKey == 8))
                    {
                        // The integer part is already full. If the decimals are also full, the
                        // text is rebuilt from the first intCount characters plus the point and
                        // douCount decimals, and the key is refused. With 3 and 2, "123.45" plus
                        // '6' stays "123.45".
                        if (text.Split(new char[] { '.' })[0].Length >= intCount)
                        {
                            if (text.Length >= pointIndex + douCount + 1)
                            {
                                string intPart = text.Substring(0, intCount);

                                string decPart = text.Substring(pointIndex, douCount + 1);

                                newText = intPart + decPart;
                                textBoxs.Text = newText;
                                return false;
                            }
                        }
                        else
                        {
                            // The integer part is not full. A key is refused only when the
                            // decimals are full and the caret is past the integer part. With 3 and
                            // 2, "12.34" still accepts a digit at caret 1 but not at caret 5.
                            if (text.Length >= pointIndex + douCount + 1)
                            {
                                if (text.Split(new char[] { '.' })[0].Length >= intCount && text.Split(new char[] { '.' })[1].Length >= douCount)
                                {
                                    string intPart = text.Substring(0, text.Split(new char[] { '.' })[0].Length);
                                    string decPart = text.Substring(pointIndex, douCount + 1);
                                    newText = intPart + decPart;
                                    textBoxs.Text = newText;
                                    return false;
                                }
                                if (text.Split(new char[] { '.' })[0].Length < intCount && textBoxs.SelectionStart > text.Split(new char[] { '.' })[0].Length)
                                {
                                    string intPart = text.Substring(0, text.Split(new char[] { '.' })[0].Length);
                                    string decPart = text.Substring(pointIndex, douCount + 1);
                                    newText = intPart + decPart;
                                    textBoxs.Text = newText;
                                    return false;
                                }
                            }
                        }
                    }
                }
                // Any other key that reaches this point is accepted.
                return true;
            }
        }

        /// <summary>
        /// 判断数字小数点位数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textBox"></param>
        /// <param name="intCount"></param>
        /// <param name="decCount"></param>
        /// <returns></returns>
        public static bool IsDec(string text, TextBox textBox, int intCount, int decCount)
        {
            // Checks a finished value. The part before the first '.', not counting a leading '-',
            // may hold at most intCount characters, and the part after it at most decCount. Every
            // character must be a digit, '-' or '.'. With 3 and 2, "-123.45" passes and "1234"
            // fails.
            int intLength = 0;
            int decLength = 0;
            string[] strList = text.Split(new char[] { '.' });
            if (strList[0].IndexOf('-') == 0)
            {
                intLength = strList[0].Length - 1;
            }
            else
            {
                intLength = strList[0].Length;
            }
            if (intLength > intCount)
            {
                return false;
            }
            if (strList.Length > 1)
            {
                decLength = strList[1].Length;
            }

            if (decLength > decCount)
            {
                return false;
            }

            // Non-ASCII characters become '?' here and so fail the character check.
            ASCIIEncoding akey = new ASCIIEncoding();
            Byte[] b = akey.GetBytes(text);
            foreach (byte v in b)
            {
                if ((v < 48 || v > 57) && v != 45 && v != 46)
                {
                    return false;
                }
            }
            return true;

        }
        /// <summary>
        /// 获取中文字符拼音的首字母
        /// </summary>
        /// <param name="chineseChar">chinChar</param>
        /// <returns></returns>
        public static char GetChinesePinyinFirstLetter(char chineseChar)
        {
            // Only characters the library knows have readings. For those, the first character of
            // the first reading is returned as the library spells it, with no case change. Any
            // other character, such as a digit or a Latin letter, is returned unchanged.
            if (ChineseChar.IsValidChar(chineseChar))
            {
                ChineseChar cc = new ChineseChar(chineseChar);
                if (cc.PinyinCount > 0)
                {
                    return cc.Pinyins[0].ToCharArray()[0];
                }
            }

            return chineseChar;
        }
        /// <summary>
        /// 获取中文字符串拼音的首字母
        /// </summary>
        /// <param name="chineseString">chinChar</param>
        /// <returns></returns>
        public static string GetChinesePinyinFirstLetter(string chineseString)
        {
            // Each input character yields one output character, so the result is as long as
            // chineseString, with non-Chinese characters copied through.
            string letters = "";

            foreach (char ch in chineseString)
            {
                letters += GetChinesePinyinFirstLetter(ch).ToString();
            }

            return letters;
        }
        /// <summary>
        /// 获取中文字符的拼音
        /// </summary>
        /// <param name="chineseChar"></param>
        /// <returns></returns>
        public static ReadOnlyCollection<string> GetChinesePinyin(char chineseChar)
        {
            // Builds the distinct readings of a known character. Null entries in the library's
            // collection are skipped. The last character of each reading is dropped, so readings
            // that differ only there merge, and the results are lower-cased. An unknown character
            // gives a one-element collection holding that character.
            if (ChineseChar.IsValidChar(chineseChar))
            {
                ChineseChar cc = new ChineseChar(chineseChar);
                ReadOnlyCollection<string> pyc = cc.Pinyins;
                List<string> lpy = new List<string>();
                for (int i = 0; i < pyc.Count; i++)
                {
                    if (pyc[i] == null)
                        continue;

                    // Duplicates are detected after the final character is dropped but before
                    // lower-casing.
                    string py = pyc[i].Substring(0, pyc[i].Length - 1);
                    if (lpy.Contains(py))
                        continue;
                    lpy.Add(py);
                }
                string[] sPys = new string[lpy.Count];
                for (int i = 0; i < sPys.Length; i++)
                {
                    sPys[i] = lpy[i].ToLower();
                }

                return new ReadOnlyCollection<string>(sPys);
            }
            else
            {
                return new ReadOnlyCollection<string>(new string[] { chineseChar.ToString() });
            }
        }
        /// <summary>
        /// 获取中文字符串的拼音
        /// </summary>
        /// <param name="chineseString">chinChar</param>
        /// <returns></returns>
        public static ReadOnlyCollection<string> GetChinesePinyin(string chineseString)
        {
            //索引，反向索引
            SortedList<string, int> slpinyins = new SortedList<string, int>();
            for (int i = 0; i < chineseString.Length; i++)
            {
                //复制
                SortedList<string, int> sltmp = new SortedList<string, int>();
                for (int j = 0; j < slpinyins.Count; j++)
                {
                    sltmp.Add(slpinyins.Keys[j], slpinyins[slpinyins.Keys[j]]);
                }
                //获取
                ReadOnlyCollection<string> sPy = GetChinesePinyin(chineseString[i]);
                if (i == 0)
                {
                    foreach (String s in sPy)
                    {
                        slpinyins.Add(s, i);
                    }
                }
                else
                {
                    foreach (String s in sPy)
                    {
                        for (int j = 0; j < sltmp.Count; j++)
                        {
                            if (i == 1
                                || (i > 1 && sltmp[sltmp.Keys[j]] == i - 1))
                                slpinyins.Add(sltmp.Keys[j] + s, i);
                        }
                    }
                }
            }
            // Shorter partial spellings from earlier steps remain in the list, so only keys
            // covering the last character are returned. An empty chineseString gives an empty
            // collection.
            List<string> lspys = new List<string>();
            for (int i = 0; i < slpinyins.Count; i++)
            {
                if (slpinyins[slpinyins.Keys[i]] == chineseString.Length - 1)
                    lspys.Add(slpinyins.Keys[i]);
            }
            return new ReadOnlyCollection<string>(lspys);
        }

        /// <summary>
        /// Splits on oldChar and rebuilds the text with numbered placeholders. "a?b?c" with '?'
        /// becomes "a{0}b{1}c", and with values {1, 2} the result is "a1b2c". Fewer values than
        /// occurrences throws FormatException, and braces already in value are read as format
        /// syntax.
        /// </summary>
        public static string ReplaceChar(string value, char oldChar, object[] replaceValues)
        {
            string[] valueArray;
            string formatString;

            //话主要是生成替换后的string 供string.Format方法来调用.
            valueArray = value.Split(oldChar);
            formatString = valueArray[0];

            //从数据的第2个数开始生成字符串
            for (int i = 1; i < valueArray.Length; i++)
            {
                formatString = formatString + "{" + (i - 1) + "}" + valueArray[i];
            }

            return String.Format(formatString, replaceValues);
        }

        #region 内部类

        /**//// <summary>
            /// DotNetTypeGUID 对应的 System.Type 类。
            /// </summary>
        public sealed class DotNetTypeGUID
        {

            /// <summary>
            /// The private constructor means the class cannot be instantiated; it only serves its
            /// static fields.
            /// </summary>
            private DotNetTypeGUID() { }

            /// <summary>
            /// Each field is computed once by the static initializer from a namespace-qualified
            /// name, which Type.GetType resolves for these core types without an assembly name.
            /// </summary>
            public static readonly System.Guid ARRAY = System.Type.GetType("System.Array").GUID;

            public static readonly System.Guid GUID = System.Type.GetType("System.Guid").GUID;

            public static readonly System.Guid DBNULL = System.Type.GetType("System.DBNull").GUID;

            public static readonly System.Guid OBJECT = System.Type.GetType("System.Object").GUID;

            public static readonly System.Guid BOOLEAN = System.Type.GetType("System.Boolean").GUID;

            public static readonly System.Guid BYTE = System.Type.GetType("System.Byte").GUID;

            public static readonly System.Guid CHAR = System.Type.GetType("System.Char").GUID;

            public static readonly System.Guid DATETIME = System.Type.GetType("System.DateTime").GUID;

            public static readonly System.Guid DECIMAL = System.Type.GetType("System.Decimal").GUID;

            public static readonly System.Guid DOUBLE = System.Type.GetType("System.Double").GUID;

            public static readonly System.Guid INT16 = System.Type.GetType("System.Int16").GUID;

            public static readonly System.Guid INT32 = System.Type.GetType("System.Int32").GUID;

            public static readonly System.Guid INT64 = System.Type.GetType("System.Int64").GUID;

            public static readonly System.Guid SBYTE = System.Type.GetType("System.SByte").GUID;

            public static readonly System.Guid SINGLE = System.Type.GetType("System.Single").GUID;

            public static readonly System.Guid STRING = System.Type.GetType("System.String").GUID;

            public static readonly System.Guid TIMESPAN = System.Type.GetType("System.TimeSpan").GUID;

            public static readonly System.Guid UINT16 = System.Type.GetType("System.UInt16").GUID;

            public static readonly System.Guid UINT32 = System.Type.GetType("System.UInt32").GUID;

            public static readonly System.Guid UINT64 = System.Type.GetType("System.UInt64").GUID;

            public static readonly System.Guid ENUM = System.Type.GetType("System.Enum").GUID;
        }
        #endregion

    }
}
