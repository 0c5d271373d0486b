// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Soldetia.NetMessage;

namespace Soldetia.Server
{
    /// <summary>
    /// 启动在线、消息、文件、短信和配置服务；配置服务答复其余各服务的地址和端口
    /// </summary>
    public class StandInServer
    {
        private ServerSettings _settings;

        public StandInServer(ServerSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// 读取数据并开始监听(端口为0时取空闲端口并写回设置)
        /// </summary>
        public void Start()
        {
            ServerData data = new ServerData(_settings.DataFile);
            new OnlineService(_settings, data).Start();
            new MessageService(_settings, data).Start();
            new FileService(_settings).Start();
            new SmsService(_settings).Start();

            MsgServer config = new MsgServer();
            config.Host = _settings.Host;
            config.Port = _settings.ConfigPort;
            config.Listen();
            _settings.ConfigPort = LocalPort(config.ServerSocket);
            Accepting(config.ServerSocket, socket => AnswerConfig(config, socket));
        }

        #region 配置服务
        /// <summary>
        /// 任何请求都以11个CUTCHAR字段答复，字段[3]为以CUTCHAR2分隔的 key=value 设置
        /// </summary>
        private void AnswerConfig(MsgServer server, Socket socket)
        {
            string request = server.CommonReceiveString(socket);
            string host = _settings.Host;
            string[] settings =
            {
                "OnLineServerIP=" + host, "OnLineServerPort=" + _settings.OnLinePort,
                "MessageServerIP=" + host, "MessageServerPort=" + _settings.MessagePort,
                "FileServerIP=" + host, "FileServerUpLoadPort=" + _settings.FileUpLoadPort, "FileDownLoadPort=" + _settings.FileDownLoadPort,
                "SMSServerIP=" + host, "SMSServerPort=" + _settings.SMSPort
            };
            string[] fields = new string[11];
            for (int i = 0; i < fields.Length; i++)
                fields[i] = "";
            fields[0] = request.Split(MsgMarkDefine.CUTCHAR)[0];
            fields[1] = MsgMarkDefine.FORREQUESTBACK;
            fields[3] = string.Join(MsgMarkDefine.CUTCHAR2.ToString(), settings);
            server.SendString(socket, string.Join(MsgMarkDefine.CUTCHAR.ToString(), fields));
        }
        #endregion

        #region 监听
        /// <summary>
        /// 监听Socket实际绑定的端口
        /// </summary>
        internal static int LocalPort(Socket socket)
        {
            return ((IPEndPoint)socket.LocalEndPoint).Port;
        }

        /// <summary>
        /// 在后台线程接受连接，每个连接由serve在自己的线程中处理，处理完(或出错)后关闭
        /// </summary>
        internal static void Accepting(Socket listener, Action<Socket> serve)
        {
            Thread accept = new Thread(() =>
            {
                while (true)
                {
                    Socket socket;
                    try
                    {
                        socket = listener.Accept();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Thread worker = new Thread(() =>
                    {
                        try
                        {
                            serve(socket);
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            socket.Close();
                        }
                    });
                    worker.IsBackground = true;
                    worker.Start();
                }
            });
            accept.IsBackground = true;
            accept.Start();
        }
        #endregion
    }
}
