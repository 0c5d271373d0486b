// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar (used by Soldetia.Common.StringPlus).
// The readings come at run time from Debian's unicode-data package (/usr/share/unicode/Unihan_Readings.txt.bz2,
// fields kMandarin, kHanyuPinyin, kXHC1983 and kTGHZ2013: every distinct reading, the kMandarin ones first);
// tone marks become a trailing tone digit (neutral tone 5), upper case, e.g. "HAN4".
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

        private static Dictionary<char, List<string>> _readings;
        private static readonly object _lock = new object();

        private ReadOnlyCollection<string> _pinyins;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ch">汉字</param>
        public ChineseChar(char ch)
        {
            List<string> r;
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

        private static Dictionary<char, List<string>> Readings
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
        /// 读入读音行: "U+4E2D\tkMandarin\tzhōng", "U+91CD\tkHanyuPinyin\t63680.020:zhòng,chóng,tóng",
        /// "U+957F\tkTGHZ2013\t038.110:cháng 466.110:zhǎng" (kXHC1983 同此)
        /// </summary>
        private static Dictionary<char, List<string>> Load()
        {
            Dictionary<char, List<string>> d = new Dictionary<char, List<string>>();
            // This stub reads its readings from this compressed file on disk on first use, so that
            // file must be present; the real library carries its own data inside its assembly and
            // reads no such file.
            using (Stream s = new BZip2InputStream(File.OpenRead(_unihanFile)))
            using (StreamReader sr = new StreamReader(s, Encoding.UTF8))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] f = line.Split('\t');
                    // A character's readings come only from these Unihan fields, so the count and
                    // order of Pinyins can differ from what the real library returns.
                    if (f.Length < 3 || (f[1] != "kMandarin" && f[1] != "kHanyuPinyin" && f[1] != "kXHC1983" && f[1] != "kTGHZ2013"))
                    {
                        continue;
                    }
                    int code = int.Parse(f[0].Substring(2), NumberStyles.HexNumber);
                    if (code > 0xFFFF)
                    {
                        continue;
                    }
                    List<string> words;
                    if (!d.TryGetValue((char)code, out words))
                    {
                        words = new List<string>();
                        d[(char)code] = words;
                    }
                    // kMandarin 的读音排在最前 (StringPlus 取 Pinyins[0] 的首字母), 其余读音不重复地排在后面
                    int at = 0;
                    foreach (string entry in f[2].Split(' '))
                    {
                        foreach (string word in entry.Substring(entry.IndexOf(':') + 1).Split(','))
                        {
                            string py = ToneDigit(word);
                            if (f[1] == "kMandarin")
                            {
                                words.Remove(py);
                                words.Insert(at++, py);
                            }
                            else if (!words.Contains(py))
                            {
                                words.Add(py);
                            }
                        }
                    }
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
