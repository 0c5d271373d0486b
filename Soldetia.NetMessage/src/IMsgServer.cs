using System;
using System.Net.Sockets;
using System.Collections;

namespace Soldetia.NetMessage
{
    /// <summary>
    /// Contract for a listening endpoint; Host and Port must be set before Listen.
    /// </summary>
    public interface IMsgServer
    {
        /// <summary>
        /// 服务端监听的端口号
        /// </summary>
        int Port { get; set; }
        /// <summary>
        /// 服务端主机的地址
        /// </summary>
        String Host { get; set; }
        /// <summary>
        /// 服务端可处理的最多接收连接数<默认10>
        /// </summary>
        Int32 Backlog { get; set; }
        /// <summary>
        /// 服务端客户端连接集合
        /// </summary>
        Hashtable ClientCollection { get; set; }
        /// <summary>
        /// 得到服务端监听的Socket
        /// </summary>
        Socket ServerSocket {get; }

        /// <summary>
        /// 监听
        /// </summary>
        void Listen();

        /// <summary>
        /// 从客户端接收数据
        /// </summary>
        /// <param name="socket">socket</param>
        String  CommonReceiveString(Socket socket);

        /// <summary>
        /// 向用户发送
        /// </summary>
        /// <param name="socket">socket</param>
        /// <param name="SendDate">将要发送的字符串</param>
        int SendString(Socket socket, String SendDate);
        /// <summary>
        /// 关闭
        /// </summary>
        void Close();

    }
}
