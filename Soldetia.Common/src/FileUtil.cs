/*
 * Static helpers wrap System.IO calls for files and folders, taking either a full path or a base
 * path plus names. The methods that take '|' joined names run the single-file helper on each name,
 * and Backup joins BackupFile's results back into a '|' list. The path helpers change the
 * separators before splitting: DirectoryPath works on forward slashes and FileName on backslashes.
 * The write helpers clear a read-only flag before writing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.IO;

namespace Soldetia.Common
{
    public class FileUtil
    {

        public static bool IsExistFile(string fileName)
        {
            return File.Exists(fileName);
        }

        public static void DeleteFile(string path, string fileNames)
        {
            // The path is joined by plain concatenation, so it must end with a separator: "c:/up/"
            // with "a.jpg|b.jpg" deletes "c:/up/a.jpg" and "c:/up/b.jpg", and the single-file
            // overload skips missing files.
            string[] fileNameList = fileNames.Split('|');
            foreach (string name in fileNameList)
            {
                DeleteFile(path + name);
            }
        }

        public static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        public static string RealFilePath(string fileName)
        {
            // The name is appended as given, with no separator added.
            return AppDomain.CurrentDomain.BaseDirectory + fileName;
        }


        public static string FileExtend(string fileName)
        {
            // The result keeps the dot, so "A.TXT" gives ".txt"; a name without a dot gives "".
            int fileExtendLocation = fileName.LastIndexOf(".");
            if (fileExtendLocation < 0) return "";
            return fileName.Substring(fileExtendLocation, fileName.Length - fileExtendLocation).ToLower();
        }

        public static bool IsExistDirectory(string fileName)
        {
            // Checks the folder that holds fileName, not fileName itself: "a/b/c.txt" checks
            // "a/b".
            string directoryPath = DirectoryPath(fileName);
            return Directory.Exists(directoryPath);
        }

        /// <summary>
        /// Needs at least one separator; the result has no trailing separator.
        /// </summary>
        public static string DirectoryPath(string fileName)
        {
            string tempFileName = fileName.Replace(@"\", "/");
            // For example, "c:\data\x.txt" becomes "c:/data/x.txt" and then "c:/data"; with no
            // separator LastIndexOf gives -1 and Substring throws.
            return tempFileName.Substring(0, tempFileName.LastIndexOf("/"));
        }

        public static string CreateGuidDirectory(string path)
        {
            // The GUID is appended directly, so path needs a trailing separator; "c:\tmp\" gives
            // "c:/tmp/<guid>/", whose trailing slash lets callers append file names.
            path = path.Replace(@"\", "/") + Guid.NewGuid().ToString() + "/";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        public static void CreateDirectory(string fileName)
        {
            // Takes a file path and creates its parent folder, including any missing intermediate
            // folders.
            string directoryPath = DirectoryPath(fileName);
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        public static void DeleteDirectory(ArrayList al)
        {
            // Each item is cast to string, so any other element type throws; existing folders are
            // deleted with all their contents.
            foreach (string dirPath in al)
            {
                if (Directory.Exists(dirPath))
                {
                    Directory.Delete(dirPath, true);
                }
            }
        }


        public static void AppendText(string fileName, string[] texts)
        {
            // Only appends to an existing file; a missing file is left uncreated and nothing is
            // written.
            if (File.Exists(fileName))
            {
                FileInfo f = new FileInfo(fileName);
                // Clearing ReadOnly lets the file open for writing instead of throwing
                // UnauthorizedAccessException.
                if ((f.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    f.Attributes = f.Attributes & ~FileAttributes.ReadOnly;

                using (StreamWriter sw = File.AppendText(fileName))
                {
                    foreach (string text in texts)
                    {
                        sw.WriteLine(text);
                    }
                }
            }
        }

        public static void AppendText(string fileName, string text)
        {
            AppendText(fileName, new string[] { text });
        }

        public static void CreateText(string fileName, string[] texts)
        {
            if (File.Exists(fileName))
            {
                FileInfo f = new FileInfo(fileName);
                if ((f.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    f.Attributes = f.Attributes & ~FileAttributes.ReadOnly;
            }
            // File.CreateText replaces any existing contents, and each text is written on its own
            // line.
            using (StreamWriter sw = File.CreateText(fileName))
            {
                foreach (string text in texts)
                {
                    sw.WriteLine(text);
                }
                sw.Flush();
            }
        }

        public static void CreateText(string fileName, string text)
        {
            CreateText(fileName, new string[] { text });
        }

        public static string FileName(string fileName)
        {
            // Both separator styles are handled: "a/b.txt" gives "b.txt", and a name with no
            // separator is returned whole, because LastIndexOf gives -1.
            string tempFileName = fileName.Replace("/", @"\");
            return tempFileName.Substring(tempFileName.LastIndexOf(@"\") + 1);
        }

        public static long FileSize(string fileName)
        {
            // Throws FileNotFoundException when the file is missing.
            return new System.IO.FileInfo(fileName).Length;

        }

        public static string BackupFile(string realPath, string fileName)
        {
            string realFileName = realPath + fileName;
            if (File.Exists(realFileName))
            {
                // fileName must be relative to realPath and contain a separator, or DirectoryPath
                // throws.
                string directoryPath = DirectoryPath(fileName);
                // Drops the folder, the separator and the 14-character stamp that must open the
                // name. E.g. "docs/" + stamp + "a.txt" removes 4 + 14 + 1 = 19 characters, leaving
                // "a.txt".
                string unstampedName = fileName.Remove(0, directoryPath.Length + "yyyyMMddHHmmss".Length + 1);
                string newFileName = DateTime.Now.ToString("yyyyMMddHHmmss") + unstampedName;
                try
                {
                    // Copy does not overwrite, so a target that already exists, such as from a
                    // second backup in the same second, throws and yields null.
                    File.Copy(realFileName, realPath + directoryPath + "/" + newFileName);
                    // The returned path is relative to realPath and uses slashes.
                    return (directoryPath + "/" + newFileName);
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        public static string Backup(string path, string fileNames)
        {
            string[] fileNameList = fileNames.Split('|');
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            foreach (string oldFileName in fileNameList)
            {
                // Missing or failed files are left out, so the result can list fewer names than
                // the input, and it is "" when none succeed.
                string backupName = BackupFile(path, oldFileName);
                if (backupName != null)
                {
                    strb.Append(backupName + @"|");
                }
            }
            if (strb.Length > 0)
            {
                // Drops the final '|' added after the last name.
                strb.Remove(strb.Length - 1, 1);
            }
            return strb.ToString();
        }

    }
}
