/*
 * Builds sequential document codes. FillZero left-pads a number to a fixed width, and
 * DateTimeString turns a DateTime into a run of digits. CreateBillCode uses both to derive the
 * next code from the previous one. It reads the date part and the serial that follow the head
 * code, then either increments the serial or restarts it at 1 when the date part no longer
 * matches. It also re-inserts an optional flag after the head code. All methods are static and
 * keep no state, so the caller must pass in the last issued code each time.
 */
using System;

namespace Soldetia.Common.BaseFunction
{
    /// <summary>
    /// 编制代码
    /// </summary>
    public class DefinedCodes
    {
        /// <summary>
        /// 补符合要求的代码
        /// </summary>
        /// <param name="code">需要填充的字符串</param>
        /// <param name="fillCode">填充的字符</param>
        /// <param name="num">要填到的长度</param>
        /// <returns>用fillCode补满的字符串</returns>
        public static string FillZero(string code, char fillCode, int num)
        {
            string result = "";
            int oldLen = code.Length;

            // Throws when the input is already longer than the target width, and equal lengths
            // return the input unchanged. So FillZero("7", '0', 3) gives "007", but
            // FillZero("1234", '0', 3) throws.
            if (oldLen > num)
            {
                throw new Exception("原始字符串的长度不能大于生成字符串的长度");
            }

            for (int i = 0; i < (num - oldLen); i++)
            {
                result = result + fillCode;
            }

            code = result + code;

            return code;
        }

        /// <summary>
        /// 生成时间字符串
        /// </summary>
        /// <param name="timeString">时间</param>
        /// <returns>生成的字符串</returns>
        public static string DateTimeString(DateTime timeString)
        {
            string result = "";
            string year = timeString.Year.ToString();
            string month = FillZero(timeString.Month.ToString(), '0', 2);
            string day = FillZero(timeString.Day.ToString(), '0', 2);
            string hour = FillZero(timeString.Hour.ToString(), '0', 2);
            string min = FillZero(timeString.Minute.ToString(), '0', 2);
            string sec = FillZero(timeString.Second.ToString(), '0', 2);
            string msec = FillZero(timeString.Millisecond.ToString(), '0', 3);

            // Yields the year, then month, day, hour, minute and second as two digits each, and
            // milliseconds as three; for example, month 3 becomes "03" and 45 ms becomes "045".
            // CreateBillCode reads the first four, next two and next two characters as year, month
            // and day.
            result = year + month + day + hour + min + sec + msec;
            return result;
        }


        /// <summary>
        /// Returns the code that follows topCode. codeType 3 is a plain serial, 4 prefixes the
        /// year, 5 the year and month, and 6 the year, month and day. A null topCode starts the
        /// serial at 1, padded to len digits.
        /// </summary>
        public static string CreateBillCode(string headCode,string topCode,DateTime dateTime,int len,int codeType,string flagCode)
        {
            string createdCode = "";

            string fillCodeStr = "";
            string dateTimes = DateTimeString(dateTime);
            string year = dateTimes.Substring(0, 4);
            string month = dateTimes.Substring(4, 2);
            string day = dateTimes.Substring(6, 2);
            //上一个代码在头代码后带有标志字符时，先去掉标志字符再取日期和流水号
            if (topCode != null && flagCode != null && flagCode != string.Empty && topCode.Substring(topCode.IndexOf(headCode) + headCode.Length).StartsWith(flagCode, StringComparison.Ordinal))
            {
                // Removing the flag leaves headCode directly followed by digits, so the parsing
                // below works; for example, topCode "POX0041" with flag "X" becomes "PO0041".
                topCode = topCode.Remove(topCode.IndexOf(headCode) + headCode.Length, flagCode.Length);
            }
            try
            {
                // Any other codeType matches no case and leaves createdCode empty.
                switch (codeType)
                {
                    case 3: //流水号
                        if (topCode == null)
                        {
                            createdCode = headCode + FillZero("1", '0', len);
                        }
                        else
                        {
                            fillCodeStr = topCode.Substring(topCode.IndexOf(headCode) + headCode.Length);
                            // Continuing the example, "0041" parses to 41, becomes 42 and is
                            // padded to "0042" for len 4. Once the serial outgrows len (for
                            // example 9999 + 1 with len 4), FillZero throws its length exception,
                            // which the FormatException handler below does not catch.
                            fillCodeStr = FillZero((int.Parse(fillCodeStr) + 1).ToString(), '0', len);

                            createdCode = headCode + fillCodeStr;
                        }
                        break;
                    case 4: //年流水号
                        if (topCode == null)
                        {
                            createdCode = headCode + year + FillZero("1", '0', len);
                        }
                        else
                        {
                            // When the year after headCode differs from the new date's year, the
                            // serial restarts at 1. Cases 5 and 6 do the same using six and eight
                            // date digits.
                            if (year == topCode.Substring(topCode.IndexOf(headCode) + headCode.Length, 4))
                            {
                                fillCodeStr = topCode.Substring(topCode.IndexOf(headCode) + headCode.Length + 4);
                                fillCodeStr = FillZero((int.Parse(fillCodeStr) + 1).ToString(), '0', len);

                                createdCode = headCode + year + fillCodeStr;
                            }
                            else
                            {
                                createdCode = headCode + year + FillZero("1", '0', len);
                            }
                        }
                        break;
                    case 5: //月流水号
                        if (topCode == null)
                        {
                            createdCode = headCode + year + month + FillZero("1", '0', len);
                        }
                        else
                        {
                            if (year + month == topCode.Substring(topCode.IndexOf(headCode) + headCode.Length, 6))
                            {
                                fillCodeStr = topCode.Substring(topCode.IndexOf(headCode) + headCode.Length + 6);
                                fillCodeStr = FillZero((int.Parse(fillCodeStr) + 1).ToString(), '0', len);

                                createdCode = headCode + year + month + fillCodeStr;
                            }
                            else
                            {
                                createdCode = headCode + year + month + FillZero("1", '0', len);
                            }
                        }
                        break;
                    case 6: //日流水号
                        if (topCode == null)
                        {
                            createdCode = headCode + year + month + day + FillZero("1", '0', len);
                        }
                        else
                        {
                            if (year + month + day == topCode.Substring(topCode.IndexOf(headCode) + headCode.Length, 8))
                            {
                                fillCodeStr = topCode.Substring(topCode.IndexOf(headCode) + headCode.Length + 8);
                                fillCodeStr = FillZero((int.Parse(fillCodeStr) + 1).ToString(), '0', len);


                                createdCode = headCode + year + month + day + fillCodeStr;
                            }
                            else
                            {
                                createdCode = headCode + year + month + day + FillZero("1", '0', len);
                            }
                        }
                        break;
                }

            }
            catch (FormatException)
            {
                // Serial text that is not numeric surfaces as a new FormatException with a fixed
                // message, replacing the parser's own.
                throw new FormatException("数据转换出错");
            }

            if (flagCode != null && flagCode != string.Empty)
            {
                // The flag goes straight after headCode, so the example's "PO0042" is returned as
                // "POX0042", the same shape that was stripped above.
                createdCode = headCode + flagCode + createdCode.Substring(createdCode.IndexOf(headCode) + headCode.Length);
            }

            return createdCode;
        }


    }
}
