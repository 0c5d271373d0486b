using System;
using System.Net.Sockets;
using System.Net;
using Soldetia.Network;

namespace Soldetia.NetMessage
{
    /// <summary>
    /// TCP client for a single send. Host, Port and the string I/O come from SynchronousSocket.
    /// </summary>
    public class MsgClient : SynchronousSocket, IMsgClient
    {
        private Socket _socket;

        /// <summary>
        /// 得到用于发送的Socket
        /// </summary>
        public Socket SendSocket
        {
            get
            {
                return _socket;
            }
        }
        /// <summary>
        /// 连接服务器
        /// </summary>
        public Boolean Connect()
        {
            Boolean result = false;
            try
            {
                // A new socket is made on every Connect; the earlier one is closed first.
                Close();
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                IPAddress ipAd;
                // A literal IPv4 address connects directly; anything else is resolved as a host
                // name by Socket.Connect.
                if (IPAddress.TryParse(Host, out ipAd))// 外网的情况下
                    _socket.Connect(new IPEndPoint(ipAd, this.Port));
                else
                    _socket.Connect(this.Host, this.Port);

                result = true;
            }
            catch
            {
                // Any failure, including DNS errors, closes the socket and is rethrown as a plain
                // Exception that carries the host and drops the original error. This means result
                // is never false when the method returns.
                Close();
                throw new Exception(string.Format("连接服务器：{0}失败", this.Host));
            }
            return result;
        }

        public void Close()
        {
            if (_socket != null)
            {
                _socket.Close();
            }
        }
    }
}
