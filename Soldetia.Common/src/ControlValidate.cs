/*
 * Static checks that test a string against a fixed regular expression, or for dates against
 * StringPlus.IsDateTime. Each returns false when the text matches and true when it does not. Each
 * pattern method builds a new compiled Regex, stores it in the per-thread _regex field and calls
 * IsMatch on it. Apart from that field, no state carries from one call to the next. Every pattern
 * is anchored with ^ and $, so the whole string must fit. A null argument to a pattern method
 * makes IsMatch throw ArgumentNullException.
 */
using System.Text.RegularExpressions;

namespace Soldetia.Common
{
    public sealed class ControlValidate
    {

        /// <summary>
        /// Each thread has its own, so one check cannot replace the pattern of another's.
        /// </summary>
        [System.ThreadStatic]
        private static Regex _regex;

        /// <summary>
        ///  检查是否是yyyy-MM-dd格式的日期
        /// </summary>
        public static bool IsDateTime(string strText)
        {
            // The result of StringPlus.IsDateTime is inverted, following the false-on-match
            // convention of the other methods.
            if (StringPlus.IsDateTime(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否是货币格式的数字
        /// </summary>
        public static bool IsMoney(string strText)
        {
            // Accepts an optional leading minus, an integer part with no leading zero other than a
            // lone 0, and an optional fractional tail; "-12.50" matches and so returns false.
            _regex = new Regex(@"^(-)?(0|[1-9][0-9]*)((\.)?[0-9]+)?$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否为有效数字
        /// </summary>
        public static bool IsNumber(string strText)
        {
            // In .NET, \d also matches non-ASCII Unicode decimal digits, so those count here too;
            // the empty string does not match and returns true.
            _regex = new Regex(@"^\d{1,}$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否为负数
        /// </summary>
        public static bool IsNegative(string strText)
        {
            // The minus sign is optional, so both "-12" and "12" match and return false.
            _regex = new Regex(@"^(-)?\d{1,}$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否为十进制数
        /// </summary>
        public static bool IsDecimal(string strText)
        {
            // Same shape as the IsMoney pattern without the sign, so "-1.5" does not match and
            // returns true.
            _regex = new Regex(@"^(0|[1-9][0-9]*)((\.)?[0-9]+)?$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否是整数或是非负小数
        /// </summary>
        public static bool IsNeDecimal(string strText)
        {
            // Every part of this pattern is optional, so ".5", "-" and even the empty string match
            // and return false.
            _regex = new Regex(@"^(-)?(0|[1-9][0-9]*)?((\.)?[0-9]+)?$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否为Email格式
        /// </summary>
        public static bool IsEmail(string strText)
        {
            _regex = new Regex(@"^\w{1,}@\w{2,}(.[a-zA-Z]){1,}$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否为邮政编码
        /// </summary>
        public static bool IsPostCode(string strText)
        {
            // Exactly six digits, with no separators allowed.
            _regex = new Regex(@"^\d{6}$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查是否是身份证
        /// </summary>
        public static bool IsIdentity(string strText)
        {
            // Accepts 15 digits, 18 digits, or 17 digits ending in lowercase x; without
            // IgnoreCase, an uppercase X does not match.
            _regex = new Regex(@"^(\d{15}|(\d{17}x)|\d{18})$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否是合法电话号码
        /// </summary>
        public static bool IsPhone(string strText)
        {
            // With no separator, the two groups together require 10 to 12 digits in total;
            // "01012345678" (11 digits) matches.
            _regex = new Regex(@"^(\d{3,4})\d{7,8}$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  检查是否是指定符号（'-'）分割的电话号码
        /// </summary>
        public static bool IsEspecialPhone(string strText)
        {
            // Allows at most one hyphen after the first three or four digits, so "010-12345678"
            // and the same digits without the hyphen both match.
            _regex = new Regex(@"^(\d{3,4})-?\d{7,8}$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查是否是合法的手机号码-130-13[0-9];150-15[0-9];1389(V1.0.0.010)
        /// </summary>
        public static bool IsMobile(string strText)
        {
            // Inside a character class, | is a literal, so [3|5] admits 3, | or 5 as the second
            // character; "13812345678" and "013812345678" both match.
            _regex = new Regex(@"^0?1[3|5]\d{9}$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查是否是合法的字母数足字符串
        /// </summary>
        public static bool IsCharOrNumber(string strText)
        {
            // The * quantifier lets the empty string match, so IsCharOrNumber("") returns false.
            _regex = new Regex(@"^[A-Za-z0-9]*$", RegexOptions.Compiled);
            if (_regex.IsMatch(strText))
            {
                return false;
            }
            return true;
        }
    }
}
