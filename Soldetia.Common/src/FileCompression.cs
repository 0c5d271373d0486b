/*
 * Packs and unpacks files in two ways. Compress and Decompress turn one file into a gzip stream
 * and back through in-memory buffers. RARsave and UnRAR read an external archiver's command from
 * the registry and run it as a hidden child process, blocking until it exits. Compress and
 * Decompress return false on failure and put the reason in Message, which every call on the
 * instance shares. The two archive methods let exceptions reach the caller instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.IO.Compression;
using Microsoft.Win32;
using System.Diagnostics;

namespace Soldetia.Common
{
    /// <summary>
    /// 对文件进行压缩、解压
    /// </summary>
    public class FileCompression
    {
        /// <summary>
        /// Holds the text of the latest failure from Compress or Decompress. A later successful
        /// call does not clear it, so read it only right after a false return.
        /// </summary>
        private string _message;
        /// <summary>
        /// 返回最后一次的执行错误信息
        /// </summary>
        public string Message
        {
            get { return _message; }
        }
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="sourceFileName">需压缩文件的完整路径，包括文件名</param>
        /// <param name="destFileName">压缩文件的保存路径包括文件名</param>
        /// <returns>返回True压缩成功，否则返回False</returns>
        public bool Compress(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                this._message = "需压缩文件不存在，请检查文件路径！";
                return false;
            }
            FileStream sourceFile = null;
            FileStream destFile = null;
            GZipStream compStream = null;
            try
            {
                sourceFile = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read);
                // The whole source is loaded into one buffer sized from the file length, so memory
                // use grows with the file size.
                byte[] buffer = new byte[(int)sourceFile.Length];
                int n = sourceFile.Read(buffer, 0, buffer.Length);
                sourceFile.Close();
                // A single Read may return fewer bytes than requested. When that happens the
                // method stops rather than compress a partial file.
                if (n != buffer.Length)
                {
                    this._message = "读取文件时出错，请检查文件";
                    return false;
                }
                FileUtil.CreateDirectory(destFileName);
                destFile = new FileStream(destFileName, FileMode.Create, FileAccess.Write);
                // leaveOpen is true, so closing the gzip stream does not close destFile. Closing
                // it on the next lines writes the remaining compressed data and the gzip trailer
                // into destFile.
                compStream = new GZipStream(destFile, CompressionMode.Compress, true);
                compStream.Write(buffer, 0, buffer.Length);
                compStream.Close();
                return true;
            }
            catch (Exception fex)
            {
                this._message = fex.Message;
                return false;
            }
            finally
            {
                // Closing an already closed stream does nothing, so closing all three again is
                // harmless after success. It releases the handles when an exception interrupts the
                // method.
                if (sourceFile != null)
                    sourceFile.Close();
                if (compStream != null)
                    compStream.Close();
                if (destFile != null)
                    destFile.Close();
            }
        }
        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="sourceFileName">需解压文件的完整路径，包括文件名</param>
        /// <param name="destFileName">解压文件的保存路径包括文件名</param>
        /// <returns>返回True解压成功，否则返回False</returns>
        public bool Decompress(string sourceFileName, string destFileName)
        {
            if (!File.Exists(sourceFileName))
            {
                this._message = "需解压文件不存在，请检查文件路径！";
                return false;
            }
            FileStream sourceFile = null;
            FileStream destFile = null;
            GZipStream zipStream = null;
            byte[] outBuffer = null;
            try
            {
                sourceFile = new FileStream(sourceFileName, FileMode.Open);
                zipStream = new GZipStream(sourceFile, CompressionMode.Decompress, true);
                // Output is pulled in 4096-byte chunks, and a Read that returns 0 marks the end of
                // the data. For example, a 10,000-byte result takes reads of 4096, 4096 and 1808,
                // then 0.
                outBuffer = new byte[4096];
                MemoryStream result = new MemoryStream();
                int ret = 0;
                while (true)
                {
                    ret = zipStream.Read(outBuffer, 0, outBuffer.Length);
                    if (ret == 0)
                    {
                        break;
                    }
                    result.Write(outBuffer, 0, ret);
                }
                // The destination is created only after all input has decompressed. A corrupt
                // archive therefore throws before any existing target is truncated.
                destFile = new FileStream(destFileName, FileMode.Create);
                result.WriteTo(destFile);
                destFile.Flush();
                return true;
            }
            catch (Exception fex)
            {
                this._message = fex.Message;
                return false;
            }
            finally
            {
                if (sourceFile != null)
                    sourceFile.Close();
                if (zipStream != null)
                    zipStream.Close();
                if (destFile != null)
                    destFile.Close();
            }
        }
        /// <summary>
        /// 生成rar压缩包
        /// </summary>
        /// <param name="patch">文件夹路径</param>
        /// <param name="rarPatch">压缩包生成路径</param>
        /// <param name="rarName">压缩包名称</param>
        public void RARsave(string patch, string rarPatch, string rarName)
        {
            try
            {
                string path = "";
                // The default value of this key holds the archiver's open command. If the key is
                // absent, rarKey is null and the next line throws.
                RegistryKey rarKey = Registry.ClassesRoot.OpenSubKey(@"Applications\WinRAR.exe\Shell\Open\Command");
                object openCommand = rarKey.GetValue("");
                path = openCommand.ToString();
                rarKey.Close();

                // Drops the first character and the last six characters of the stored command,
                // leaving the executable path that is run below.
                path = path.Substring(1, path.Length - 7);
                // Creates the folder to be archived if it is missing, so the archiver is given a
                // source folder that exists.
                Directory.CreateDirectory(patch);
                string cmdLine;
                //压缩代码
                cmdLine = " a    \"" + rarName + "\"  \"" + patch + "\"  -r";
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = path;
                info.Arguments = cmdLine;//这儿是参数
                info.WindowStyle = ProcessWindowStyle.Hidden;//这儿定义运行类型是隐藏的
                // The archiver runs in rarPatch, so a relative rarName places the archive there.
                info.WorkingDirectory = rarPatch;//这儿是执行路径
                Process execute = new Process();
                execute.StartInfo = info;
                execute.Start();
                // Blocks the caller until the archiver exits. Its exit code is not read, so the
                // method returns normally either way.
                execute.WaitForExit();//这儿等待执行完毕
                execute.Close();//关闭
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 压缩包解压函数
        /// </summary>
        /// <param name="unRarPatch">文件夹名称</param>
        /// <param name="rarPatch">压缩包文件夹</param>
        /// <param name="rarName">压缩包名称</param>
        public string UnRAR(string unRarPatch, string rarPatch, string rarName)
        {
            {
                string path ;
                // Joins the application base directory and unRarPatch by plain concatenation with
                // no separator added. For example, a base of C:\app\ and unRarPatch out give
                // C:\app\out.
                string unfileName = AppDomain.CurrentDomain.BaseDirectory + unRarPatch;
                try
                {
                    RegistryKey rarKey = Registry.ClassesRoot.OpenSubKey(@"Applications\WinRAR.exe\Shell\Open\Command");
                    object openCommand = rarKey.GetValue("");
                    path = openCommand.ToString();
                    rarKey.Close();
                    path = path.Substring(1, path.Length - 7);

                    System.IO.Directory.CreateDirectory(unfileName);//新建文件夹
                    string cmdLine;
                    //解压代码
                    cmdLine = "e   \"" + rarName + "\"  \"" + unfileName + "\" -y";
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = path;
                    info.Arguments = cmdLine;//这儿是参数
                    info.WindowStyle = ProcessWindowStyle.Hidden;//这儿定义运行类型是隐藏的
                    // A relative rarName resolves against the archive folder.
                    info.WorkingDirectory = rarPatch;
                    Process execute = new Process();
                    execute.StartInfo = info;
                    execute.Start();
                    execute.WaitForExit();//这儿等待执行完毕
                    execute.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }
                // Returns the extraction folder so callers can find the unpacked files.
                return unfileName;
            }
        }
    }
}
