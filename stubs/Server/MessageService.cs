// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Soldetia.NetMessage;

namespace Soldetia.Server
{
    /// <summary>
    /// 消息服务(MsgServer)：登记客户端的长连接，按接收者转发MsgContent，保存离线消息，处理修改密码
    /// </summary>
    public class MessageService
    {
        /// <summary>
        /// 同一连接上两次发送的间隔(客户端一次接收即一条消息)
        /// </summary>
        private const int SENDPAUSE = 100;

        #region 变量
        private ServerSettings _settings;
        private ServerData _data;
        private MsgServer _server;
        /// <summary>
        /// 帐号 -> 登记的长连接
        /// </summary>
        private Dictionary<string, Socket> _registered = new Dictionary<string, Socket>();
        /// <summary>
        /// 帐号 -> 未送达的消息
        /// </summary>
        private Dictionary<string, List<string[]>> _kept = new Dictionary<string, List<string[]>>();
        #endregion

        public MessageService(ServerSettings settings, ServerData data)
        {
            _settings = settings;
            _data = data;
        }

        /// <summary>
        /// 开始监听
        /// </summary>
        public void Start()
        {
            _server = new MsgServer();
            _server.Host = _settings.Host;
            _server.Port = _settings.MessagePort;
            _server.Listen();
            _settings.MessagePort = StandInServer.LocalPort(_server.ServerSocket);
            StandInServer.Accepting(_server.ServerSocket, Serve);
        }

        /// <summary>
        /// 读取一个连接上的消息直到连接关闭
        /// </summary>
        private void Serve(Socket socket)
        {
            string pid = null;
            try
            {
                while (true)
                {
                    string message = _server.CommonReceiveString(socket);
                    // 客户端每5秒发送的{1,0}
                    if (message.Trim(MsgMarkDefine.CUTCHAR, MsgMarkDefine.CUTCHAR2).Length == 0)
                        continue;
                    string[] fields = MsgMarkDefine.GetReceiveString(message);
                    switch (fields[0])
                    {
                        case MsgMarkDefine.FORREQUEST:
                            pid = fields[1];
                            Register(pid, socket);
                            break;
                        case MsgMarkDefine.UPDATEPWD:
                            ChangePassword(fields[1], fields[2], fields[3]);
                            break;
                        default:
                            // MsgContent.MessageContent 的字段[0..21]
                            if (fields.Length > 21)
                                Forward(fields);
                            break;
                    }
                }
            }
            finally
            {
                lock (_registered)
                {
                    Socket registered;
                    if (pid != null && _registered.TryGetValue(pid, out registered) && registered == socket)
                        _registered.Remove(pid);
                }
            }
        }

        #region 处理
        /// <summary>
        /// 登记长连接并送出保存的离线消息(标识为DOWNLINEMESSAGE)
        /// </summary>
        private void Register(string pid, Socket socket)
        {
            List<string[]> kept;
            lock (_registered)
            {
                _registered[pid] = socket;
                if (!_kept.TryGetValue(pid, out kept))
                    return;
                _kept.Remove(pid);
            }
            foreach (string[] message in kept)
            {
                message[0] = MsgMarkDefine.DOWNLINEMESSAGE;
                Deliver(pid, message);
            }
        }

        /// <summary>
        /// 按frmMain.SendMsgToForm的格式转发给接收者：[5]与[7]互换，[23]为发送时间
        /// </summary>
        private void Forward(string[] fields)
        {
            string[] message = new string[24];
            Array.Copy(fields, message, 22);
            message[5] = fields[7];
            message[7] = fields[5];
            message[22] = "";
            message[23] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Deliver(fields[4], message);
        }

        /// <summary>
        /// 发送到接收者登记的连接，未登记或发送失败时保存
        /// </summary>
        private void Deliver(string pid, string[] message)
        {
            Socket socket;
            lock (_registered)
            {
                if (!_registered.TryGetValue(pid, out socket))
                {
                    Keep(pid, message);
                    return;
                }
            }
            if (!Send(socket, string.Join(MsgMarkDefine.CUTCHAR.ToString(), message)))
            {
                lock (_registered)
                {
                    Socket registered;
                    if (_registered.TryGetValue(pid, out registered) && registered == socket)
                        _registered.Remove(pid);
                    Keep(pid, message);
                }
            }
        }

        /// <summary>
        /// 保存未送达的消息(调用者持有锁)
        /// </summary>
        private void Keep(string pid, string[] message)
        {
            if (!_kept.ContainsKey(pid))
                _kept[pid] = new List<string[]>();
            _kept[pid].Add(message);
        }

        /// <summary>
        /// 修改密码，答复发到该用户登记的连接：true，或 false 和 notcorrect/error
        /// </summary>
        private void ChangePassword(string pid, string oldPassword, string newPassword)
        {
            string result = _data.ChangePassword(pid, oldPassword, newPassword);
            string answer = MsgMarkDefine.UPDATEPWDBACK + MsgMarkDefine.CUTCHAR + (result == "true" ? "true" : "false" + MsgMarkDefine.CUTCHAR + result);
            Socket socket;
            lock (_registered)
            {
                if (!_registered.TryGetValue(pid, out socket))
                    return;
            }
            Send(socket, answer);
        }

        /// <summary>
        /// 在一个连接上发送，之后停顿一下，使客户端分开接收每条消息
        /// </summary>
        private bool Send(Socket socket, string message)
        {
            lock (socket)
            {
                try
                {
                    _server.SendString(socket, message);
                }
                catch (Exception)
                {
                    return false;
                }
                Thread.Sleep(SENDPAUSE);
                return true;
            }
        }
        #endregion
    }
}
