namespace Soldetia.Common
{
    using System;

    public class Common
    {
        /// <summary>
        /// Doubles single quotes for a single-quoted SQL literal; null or empty input is returned unchanged.
        /// </summary>
        public static string inSQL(string formatStr)
        {
            string str = formatStr;
            if ((formatStr != null) && (formatStr != string.Empty))
            {
                str = str.Replace("'", "''");
            }
            return str;
        }
    }
}
