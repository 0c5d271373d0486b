/*
 * Wraps a TCP socket for text messaging. A connected instance receives data asynchronously,
 * decodes it as UTF-8, splits it on EndChar and raises OnStringDataAccept once per message, tagged
 * with the instance's GUID. A listening instance accepts connections in a loop and hands each one
 * over through OnAccept as a new AsySocket. A new connection only starts reading after
 * BeginAcceptData is called on it. Sending is synchronous, and OnClosed fires at most once per
 * instance.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Soldetia.Common
{
    /// <summary>
    /// 异步Socket：客户端按EndChar分割收到的文本，服务端监听并交出每个接入的AsySocket
    /// </summary>
    public class AsySocket
    {
        /// <summary>
        /// 消息结束符
        /// </summary>
        public const string EndChar = "\u0004";

        #region 变量
        private Socket _socket;
        /// <summary>
        /// Both events pass this GUID, so one handler shared by many connections can tell which
        /// connection raised them.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();
        private byte[] _buffer = new byte[8192];
        private StringBuilder _received = new StringBuilder();
        /// <summary>
        /// The decoder is stateful. If a multi-byte UTF-8 character is split across two reads, it
        /// holds the first bytes until the next read completes the character.
        /// </summary>
        private Decoder _decoder = Encoding.UTF8.GetDecoder();
        private bool _closed = false;
        #endregion

        #region 事件
        /// <summary>
        /// 收到一条完整的文本消息
        /// </summary>
        public event StringDataAcceptHandler OnStringDataAccept;
        /// <summary>
        /// 连接关闭
        /// </summary>
        public event AsySocketClosedEventHandler OnClosed;
        /// <summary>
        /// 服务端接入一个连接
        /// </summary>
        public event AcceptEventHandler OnAccept;
        #endregion

        /// <summary>
        /// 构造类：绑定本地地址和端口
        /// </summary>
        /// <param name="ip">本地地址</param>
        /// <param name="port">本地端口(0为任意)</param>
        public AsySocket(string ip, int port)
        {
            IPAddress address = IPAddress.Parse(ip);
            _socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            _socket.Bind(new IPEndPoint(address, port));
        }

        /// <summary>
        /// 由已接入的Socket构造
        /// </summary>
        private AsySocket(Socket socket)
        {
            // Used only for accepted connections, which are already connected, so no Bind is done.
            _socket = socket;
        }

        /// <summary>
        /// 连接对象
        /// </summary>
        public Socket LinkObject
        {
            get { return _socket; }
            set { _socket = value; }
        }

        #region 服务端
        /// <summary>
        /// 开始监听，每个接入的连接触发OnAccept
        /// </summary>
        /// <param name="backlog">等待队列长度</param>
        public void Listen(int backlog)
        {
            _socket.Listen(backlog);
            _socket.BeginAccept(new AsyncCallback(AcceptCallBack), null);
        }

        private void AcceptCallBack(IAsyncResult ar)
        {
            Socket accepted;
            try
            {
                accepted = _socket.EndAccept(ar);
                // The next accept is posted before OnAccept runs, so a slow handler does not hold
                // up new connections. If EndAccept throws, the accept loop ends silently.
                _socket.BeginAccept(new AsyncCallback(AcceptCallBack), null);
            }
            catch (Exception)
            {
                return;
            }
            if (OnAccept != null)
                OnAccept(new AsySocket(accepted));
        }
        #endregion

        #region 收发
        /// <summary>
        /// 开始接收数据，未连接时抛出异常
        /// </summary>
        public void BeginAcceptData()
        {
            if (!_socket.Connected)
                throw new SocketException((int)SocketError.NotConnected);
            Receive();
        }

        /// <summary>
        /// 接收下一块数据
        /// </summary>
        private void Receive()
        {
            try
            {
                // Only one receive is outstanding at a time. The next one is posted at the end of
                // ReceiveCallBack, after the chunk has been processed.
                _socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), null);
            }
            catch (Exception ex)
            {
                Closed(ex.Message);
            }
        }

        private void ReceiveCallBack(IAsyncResult ar)
        {
            int count;
            try
            {
                count = _socket.EndReceive(ar);
            }
            catch (Exception ex)
            {
                Closed(ex.Message);
                return;
            }
            // A zero-byte read means the peer closed the connection.
            if (count == 0)
            {
                Closed("连接已关闭");
                return;
            }
            char[] chars = new char[_decoder.GetCharCount(_buffer, 0, count)];
            _decoder.GetChars(_buffer, 0, count, chars, 0);
            _received.Append(chars);
            string text = _received.ToString();
            int end;
            while ((end = text.IndexOf(EndChar)) >= 0)
            {
                string message = text.Substring(0, end);
                text = text.Substring(end + EndChar.Length);
                if (OnStringDataAccept != null)
                    OnStringDataAccept(_id, message);
            }
            // Text after the last terminator is kept for the next read, so a message split across
            // chunks is reassembled.
            _received = new StringBuilder(text);
            Receive();
        }

        /// <summary>
        /// 连接关闭时只通知一次
        /// </summary>
        private void Closed(string message)
        {
            // Both the receive-post path and the callback path can report a close, and this flag
            // makes OnClosed fire only once.
            if (_closed) return;
            _closed = true;
            if (OnClosed != null)
                OnClosed(_id, message);
        }

        /// <summary>
        /// 发送字符串
        /// </summary>
        /// <param name="data">字符串(以EndChar结尾)</param>
        public void ASend(string data)
        {
            // No terminator is appended here, so the caller must end data with EndChar for the
            // peer to split it. Send blocks the calling thread.
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            _socket.Send(bytes);
        }
        #endregion
    }
}
