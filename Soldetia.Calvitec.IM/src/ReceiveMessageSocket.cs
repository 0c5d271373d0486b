using System.Net.Sockets;

namespace Soldetia.Calvitec.IM
{
    /// <summary>
    /// 消息接收socket对象
    /// </summary>
    public class ReceiveMessageSocket
    {
        /// <summary>
        /// 接收的消息
        /// </summary>
        private string _receiveString;

        /// <summary>
        /// 连接Socket对象
        /// </summary>
        private Socket _connectSocket;

        /// <summary>
        /// 接收的消息
        /// </summary>
        public string ReceiveString
        {
            // Holds one received message text together with the socket it arrived on, so a reply
            // can go back over the same connection.
            get { return _receiveString; }
            set { _receiveString = value; }
        }

        /// <summary>
        /// 连接Socket对象
        /// </summary>
        public Socket ConnectSocket
        {
            get { return _connectSocket; }
            set { _connectSocket = value; }
        }

        /// <summary>
        /// 构造消息接收socket对象
        /// </summary>
        /// <param name="receiveString">接收的消息内容</param>
        /// <param name="connectSocket">连接Socket对象</param>
        public ReceiveMessageSocket(string receiveString, Socket connectSocket)
        {
            // Both values are stored as given; no null check is made on either.
            _receiveString = receiveString;
            _connectSocket = connectSocket;
        }

    }
}
