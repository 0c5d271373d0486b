using System;
using System.Net.Sockets;

namespace Soldetia.NetMessage
{
    /// <summary>
    /// Contract for a client that connects, then sends and reads strings on SendSocket.
    /// </summary>
    public interface IMsgClient
    {
        /// <summary>
        /// 端口号
        /// </summary>
        int Port { get; set; }
        /// <summary>
        /// 主机地址
        /// </summary>
        String Host { get; set; }

        /// <summary>
        /// 得到用于发送的Socket
        /// </summary>
        Socket SendSocket { get; }

        /// <summary>
        /// 向服务端发送字符串
        /// </summary>
        /// <param name="socket">套接字</param>
        /// <param name="SendData">将要发送的字符串</param>
        Int32 SendString(Socket socket, String SendData);

        /// <summary>
        /// 从服务器获得返回信息
        /// </summary>
        /// <param name="socket">指定的套接字</param>
        /// <returns>返回的字符串</returns>
        String  CommonReceiveString(Socket socket);

        /// <summary>
        /// 连接服务器
        /// </summary>
        Boolean Connect();
        /// <summary>
        /// 关闭
        /// </summary>
        void Close();

    }
}
