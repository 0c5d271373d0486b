/*
 * Opens a TCP listening socket bound to Host and Port, with Backlog as the queue limit, and
 * exposes it through ServerSocket. ClientCollection is a replaceable hashtable held for callers to
 * track client connections. Close closes the listening socket, if one exists.
 */
using System.Net.Sockets;
using System.Net;
using System.Collections;
using Soldetia.Network;

namespace Soldetia.NetMessage
{
    public class MsgServer : SynchronousSocket, IMsgServer
    {
        private Socket _socket;

        /// <summary>
        /// 监听
        /// </summary>
        public void Listen()
        {
            // IPAddress.Parse requires an IP literal in Host; a host name throws FormatException,
            // which the SocketException handler does not catch.
            try
            {
                //创建终结点（EndPoint）  
                IPEndPoint ipEnd = new IPEndPoint(IPAddress.Parse(this.Host), this.Port);
                //创建Socket并开始监听  
                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                _socket.Bind(ipEnd);
                // Backlog limits how many pending connections wait to be accepted.
                _socket.Listen(this.Backlog);

            }
            catch (SocketException se)
            {
                // The error is rethrown as a new SocketException that carries only the original
                // error code.
                throw new SocketException(se.ErrorCode);
            }

        }
        /// <summary>
        /// 得到用于发送的Socket
        /// </summary>
        public Socket ServerSocket
        {
            get
            {
                return _socket;
            }
        }

        private Hashtable _clientcollection=new Hashtable ();
        /// <summary>
        /// 服务端客户端连接集合
        /// </summary>
        public Hashtable ClientCollection
        {
            get
            {
                return _clientcollection;
            }
            set
            {
                _clientcollection = value;
            }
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
