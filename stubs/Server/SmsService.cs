// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。不向任何手机网络发送。
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Soldetia.SMSInterface;

namespace Soldetia.Server
{
    /// <summary>
    /// 短信服务(SMSServer)：把收到的每条SMSContent记录写入短信记录文件
    /// </summary>
    public class SmsService
    {
        private ServerSettings _settings;
        private SMSServer _server;

        public SmsService(ServerSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// 开始监听
        /// </summary>
        public void Start()
        {
            _server = new SMSServer();
            _server.Host = _settings.Host;
            _server.Port = _settings.SMSPort;
            _server.Listen();
            _settings.SMSPort = StandInServer.LocalPort(_server.ServerSocket);
            StandInServer.Accepting(_server.ServerSocket, Serve);
        }

        /// <summary>
        /// 每条记录一行：收到时间、号码、接收人、内容、发送方式、发送时间、发送人
        /// 记录字段：[0]号码 [1]内容 [3]发送人 [7]接收人位置 [8]发送方式 [9]间隔 [10]发送时间
        /// </summary>
        private void Serve(Socket socket)
        {
            while (true)
            {
                string[] fields = SMSContent.GetReceiveString(((ISMSServer)_server).CommonReceiveString(socket));
                string line = string.Format("{0}\t号码={1}\t接收人={2}\t内容={3}\t发送方式={4}({5})\t发送时间={6}\t发送人={7}",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), fields[0], fields[7], fields[1],
                    (SendTimeType)int.Parse(fields[8]), fields[9], fields[10], fields[3]);
                lock (this)
                {
                    File.AppendAllText(_settings.SMSLog, line + Environment.NewLine, Encoding.UTF8);
                }
            }
        }
    }
}
