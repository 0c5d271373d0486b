/*
 * Small static helpers for paths and text files. ApplicationPath returns the program folder with a
 * trailing separator. The text methods read or replace a whole file at once in UTF-8.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Soldetia.Common
{
    /// <summary>
    /// 文件辅助操作
    /// </summary>
    public class FilePlus
    {
        /// <summary>
        /// 程序所在文件夹(以分隔符结尾)
        /// </summary>
        public static string ApplicationPath()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // This makes sure the path ends with a separator, so callers such as
            // LoginHelper.UserPath can append a name directly.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;
            return path;
        }

        /// <summary>
        /// 读取文本文件的每一行
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>行集合</returns>
        public static IList GetLinesFromTextFile(string path)
        {
            // Each element is one line without its line break; a missing file throws.
            return new ArrayList(File.ReadAllLines(path, Encoding.UTF8));
        }

        /// <summary>
        /// 以内容覆盖文本文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="content">内容</param>
        public static void UpdateTextContent(string path, string content)
        {
            // The file is created or fully replaced. Encoding.UTF8 writes a byte-order mark at the
            // start.
            File.WriteAllText(path, content, Encoding.UTF8);
        }

        /// <summary>
        /// 以多行内容覆盖文本文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="lines">每一行</param>
        public static void UpdateTextContent(string path, string[] lines)
        {
            // Each line gets a line break after it, including the last one.
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }
    }
}
