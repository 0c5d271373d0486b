/*
 * Splits a received byte buffer into two UTF-8 strings: the download path and the path to save to.
 */
using System;
using System.IO;
using System.Text;

namespace Soldetia.Network
{
    /// <summary>
    /// バッファから来るメッセージを前パスと保存先のパスに分ける
    /// </summary>
    public class ReceiveData
    {
        private string _downPath;
        private string _saveFilePath;

        public string DownPath
        {
            get { return _downPath; }
        }

        public string SaveFilePath
        {
            get { return _saveFilePath; }
        }

        /// <summary>
        /// Expects a 4-byte download-path length, a 4-byte save-path length, then both strings in
        /// that order. For example, lengths 3 and 5 need a 16-byte buffer: 4+4+3+5. Both lengths
        /// are read in the machine's byte order.
        /// </summary>
        public ReceiveData(byte[] buffer)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(buffer, 0, buffer.Length);
            stream.Position = 0;

            byte[] data = new byte[4];
            stream.Read(data, 0, 4);
            int pathlen = BitConverter.ToInt32(data, 0);
            stream.Read(data, 0, 4);
            int savelen = BitConverter.ToInt32(data, 0);
            data = new byte[pathlen];
            stream.Read(data, 0, pathlen);
            _downPath = Encoding.UTF8.GetString(data);

            data = new byte[savelen];
            stream.Read(data, 0, savelen);
            _saveFilePath = Encoding.UTF8.GetString(data);
        }
    }
}
