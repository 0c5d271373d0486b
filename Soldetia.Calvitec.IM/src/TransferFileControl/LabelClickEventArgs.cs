using System;
using Soldetia.Network;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 文件传输完成事件参数
    /// </summary>
    public class LabelClickEventArgs : EventArgs
    {
        private bool _sendreceive;
        private string _filename;
        private long _filesize;
        private IFileClient _fileclient;

        /// <summary>
        /// 构造事件参数
        /// </summary>
        /// <param name="sendReceive">true 发送，false 接收</param>
        /// <param name="fileName">文件名</param>
        /// <param name="fileSize">文件大小</param>
        /// <param name="fileClient">完成传输的文件客户端</param>
        public LabelClickEventArgs(bool sendReceive, string fileName, long fileSize, IFileClient fileClient)
        {
            _sendreceive = sendReceive;
            _filename = fileName;
            _filesize = fileSize;
            _fileclient = fileClient;
        }

        /// <summary>
        /// true 发送，false 接收
        /// </summary>
        public bool SendReceive
        {
            get { return _sendreceive; }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _filename; }
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize
        {
            get { return _filesize; }
        }

        /// <summary>
        /// 完成传输的文件客户端(DataCode、DataPath)
        /// </summary>
        public IFileClient FileClient
        {
            get { return _fileclient; }
        }
    }
}
