using System;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 取消传输事件
    /// </summary>
    public delegate void CancelClickEventHandler(object sender, CancelClickEventArgs e);

    /// <summary>
    /// 取消传输事件参数
    /// </summary>
    public class CancelClickEventArgs : EventArgs
    {
        private bool _sendorreceive;
        private string _filename;

        /// <summary>
        /// 构造事件参数
        /// </summary>
        /// <param name="sendOrReceive">true 发送，false 接收</param>
        /// <param name="fileName">文件名</param>
        public CancelClickEventArgs(bool sendOrReceive, string fileName)
        {
            _sendorreceive = sendOrReceive;
            _filename = fileName;
        }

        /// <summary>
        /// true 发送，false 接收
        /// </summary>
        public bool SendOrReceive
        {
            get { return _sendorreceive; }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _filename; }
        }
    }
}
