using System;
using System.Net.Sockets;

namespace Soldetia.Network
{
    /// <summary>
    /// 文件传输客户端接口
    /// </summary>
    public interface IFileClient
    {
        /// <summary>
        /// 主机地址
        /// </summary>
        string Host { get; set; }
        /// <summary>
        /// 端口号
        /// </summary>
        int Port { get; set; }
        /// <summary>
        /// 上传的本地文件
        /// </summary>
        string SendFileName { get; set; }
        /// <summary>
        /// 服务端保存的文件名
        /// </summary>
        string SaveFileName { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        string ErrorMessage { get; set; }
        /// <summary>
        /// 服务端返回的数据代码(7为失败)
        /// </summary>
        int DataCode { get; set; }
        /// <summary>
        /// 服务端保存的路径
        /// </summary>
        string DataPath { get; set; }
        /// <summary>
        /// 已连接的套接字
        /// </summary>
        Socket ClientSocket { get; }

        /// <summary>
        /// 连接服务器
        /// </summary>
        void Connect();
        /// <summary>
        /// 上传文件
        /// </summary>
        void SendFileBytes(Socket socket);
        /// <summary>
        /// 下载文件
        /// </summary>
        void DownFile(Socket socket, string serverPath, string savePath);
        /// <summary>
        /// 关闭
        /// </summary>
        void Close();
    }
}
