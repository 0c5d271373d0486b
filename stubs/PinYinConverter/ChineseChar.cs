// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar (used by Soldetia.Common.StringPlus).
// The readings come at run time from Debian's unicode-data package (/usr/share/unicode/Unihan_Readings.txt.bz2,
// field kMandarin); tone marks become a trailing tone digit (neutral tone 5), upper case, e.g. "HAN4".
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;

namespace Microsoft.International.Converters.PinYinConverter
{
    /// <summary>
    /// 汉字及其拼音读音
    /// </summary>
    public class ChineseChar
    {
        /// <summary>
        /// unicode-data 中 Unihan 读音文件的位置
        /// </summary>
        private static readonly string _unihanFile = Path.Combine(Path.Combine(Path.Combine(Path.DirectorySeparatorChar + "usr", "share"), "unicode"), "Unihan_Readings.txt.bz2");

        private static Dictionary<char, string[]> _readings;
        private static readonly object _lock = new object();

        private ReadOnlyCollection<string> _pinyins;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ch">汉字</param>
        public ChineseChar(char ch)
        {
            string[] r;
            if (!Readings.TryGetValue(ch, out r))
            {
                throw new NotSupportedException("不是有效的汉字: " + ch);
            }
            _pinyins = new ReadOnlyCollection<string>(r);
        }

        /// <summary>
        /// 读音个数
        /// </summary>
        public short PinyinCount
        {
            get { return (short)_pinyins.Count; }
        }

        /// <summary>
        /// 读音 (大写, 末尾为声调数字)
        /// </summary>
        public ReadOnlyCollection<string> Pinyins
        {
            get { return _pinyins; }
        }

        /// <summary>
        /// 是否为有读音的汉字
        /// </summary>
        public static bool IsValidChar(char ch)
        {
            return Readings.ContainsKey(ch);
        }

        private static Dictionary<char, string[]> Readings
        {
            get
            {
                lock (_lock)
                {
                    if (_readings == null)
                    {
                        _readings = Load();
                    }
                    return _readings;
                }
            }
        }

        /// <summary>
        /// 读入 kMandarin 行: "U+4E2D\tkMandarin\tzhōng"
        /// </summary>
        private static Dictionary<char, string[]> Load()
        {
            Dictionary<char, string[]> d = new Dictionary<char, string[]>();
            using (Stream s = new BZip2InputStream(File.OpenRead(_unihanFile)))
            using (StreamReader sr = new StreamReader(s, Encoding.UTF8))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] f = line.Split('\t');
                    if (f.Length < 3 || f[1] != "kMandarin")
                    {
                        continue;
                    }
                    int code = int.Parse(f[0].Substring(2), NumberStyles.HexNumber);
                    if (code > 0xFFFF)
                    {
                        continue;
                    }
                    string[] words = f[2].Split(' ');
                    for (int i = 0; i < words.Length; i++)
                    {
                        words[i] = ToneDigit(words[i]);
                    }
                    d[(char)code] = words;
                }
            }
            return d;
        }

        /// <summary>
        /// "zhōng" -> "ZHONG1", "lǜ" -> "LV4", "bo" -> "BO5"
        /// </summary>
        private static string ToneDigit(string word)
        {
            int tone = 5;
            StringBuilder sb = new StringBuilder();
            foreach (char c in word.Normalize(NormalizationForm.FormD))
            {
                switch (c)
                {
                    case '\u0304': tone = 1; break;
                    case '\u0301': tone = 2; break;
                    case '\u030C': tone = 3; break;
                    case '\u0300': tone = 4; break;
                    case '\u0308': sb[sb.Length - 1] = 'v'; break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString().ToUpperInvariant() + tone;
        }
    }
}
