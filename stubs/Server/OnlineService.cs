// 替身服务器(stand-in)：代替客户端所连接的服务器，只在本机运行。
using System;
using System.Collections.Generic;
using System.Net;
using Soldetia.Common;
using Soldetia.NetMessage;

namespace Soldetia.Server
{
    /// <summary>
    /// 在线服务(AsySocket文本，每条以EndChar结尾，字段以|分隔)：登录、上线握手、上下线通知、组织/用户/风格XML
    /// </summary>
    public class OnlineService
    {
        /// <summary>
        /// 一个接入的连接；握手后带有用户的帐号、公司和部门
        /// </summary>
        private class Connection
        {
            public AsySocket Socket;
            public string IP;
            public string Pid;
            public string Cid;
            public string GroupCode;
            public string LoginTime;
        }

        #region 变量
        private ServerSettings _settings;
        private ServerData _data;
        private AsySocket _listener;
        private List<Connection> _connections = new List<Connection>();
        #endregion

        public OnlineService(ServerSettings settings, ServerData data)
        {
            _settings = settings;
            _data = data;
        }

        /// <summary>
        /// 开始监听
        /// </summary>
        public void Start()
        {
            _listener = new AsySocket(_settings.Host, _settings.OnLinePort);
            _settings.OnLinePort = StandInServer.LocalPort(_listener.LinkObject);
            _listener.OnAccept += new AcceptEventHandler(Accepted);
            _listener.Listen(10);
        }

        #region 连接
        private void Accepted(AsySocket socket)
        {
            Connection connection = new Connection();
            connection.Socket = socket;
            connection.IP = ((IPEndPoint)socket.LinkObject.RemoteEndPoint).Address.ToString();
            lock (_connections)
            {
                _connections.Add(connection);
            }
            socket.OnStringDataAccept += (id, message) => Received(connection, message);
            socket.OnClosed += (id, error) => Closed(connection);
            socket.BeginAcceptData();
        }

        /// <summary>
        /// 连接关闭：握手过的用户没有别的连接时通知其他人下线
        /// </summary>
        private void Closed(Connection connection)
        {
            connection.Socket.LinkObject.Close();
            lock (_connections)
            {
                _connections.Remove(connection);
                if (connection.Pid == null || Online(connection.Pid) != null)
                    return;
            }
            Relay(connection, MsgMarkDefine.DOWNLINE + "|" + connection.Cid + "|" + connection.GroupCode + "|" + connection.Pid);
        }

        private void Received(Connection connection, string message)
        {
            string[] fields = message.Split('|');
            // "Test" 等单字段的文本不处理
            if (fields.Length <= 1) return;
            try
            {
                switch (fields[0])
                {
                    case MsgMarkDefine.FORREQUEST:
                        Send(connection, Login(fields[1], fields[2]));
                        break;
                    case MsgMarkDefine.SUCCESSMESSAGE:
                        lock (_connections)
                        {
                            connection.Cid = fields[1];
                            connection.GroupCode = fields[2];
                            connection.Pid = fields[3];
                            connection.LoginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        Relay(connection, message);
                        break;
                    case MsgMarkDefine.FORGROUPXML:
                        Send(connection, fields[0] + "|" + _data.GroupXml(fields[1]));
                        break;
                    case MsgMarkDefine.FORUSERXML:
                        Send(connection, fields[0] + "|" + _data.UserXml(OnlineUsers()));
                        break;
                    case MsgMarkDefine.MSGSTYLE:
                        Send(connection, fields[0] + "|" + _data.StyleXml(fields[1]));
                        break;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 处理
        /// <summary>
        /// 登录答复：002|true|CID|UserName|GroupCode，002|false|0(帐号或密码错误)，002|false|IP(已在线)
        /// </summary>
        private string Login(string pid, string password)
        {
            if (!_data.CheckPassword(pid, password))
                return MsgMarkDefine.FORREQUESTBACK + "|false|0";
            lock (_connections)
            {
                Connection online = Online(pid);
                if (online != null)
                    return MsgMarkDefine.FORREQUESTBACK + "|false|" + online.IP;
            }
            ServerUser user = _data.FindUser(pid);
            return MsgMarkDefine.FORREQUESTBACK + "|true|" + user.Cid + "|" + user.Name + "|" + user.GroupCode;
        }

        /// <summary>
        /// 该用户握手过的连接(调用者持有锁)，没有时返回null
        /// </summary>
        private Connection Online(string pid)
        {
            return _connections.Find(c => c.Pid == pid);
        }

        /// <summary>
        /// 在线用户的帐号及其地址和上线时间
        /// </summary>
        private Dictionary<string, string[]> OnlineUsers()
        {
            Dictionary<string, string[]> online = new Dictionary<string, string[]>();
            lock (_connections)
            {
                foreach (Connection c in _connections)
                {
                    if (c.Pid != null)
                        online[c.Pid] = new string[] { c.IP, c.LoginTime };
                }
            }
            return online;
        }

        /// <summary>
        /// 转发给其他握手过的连接
        /// </summary>
        private void Relay(Connection from, string message)
        {
            List<Connection> others;
            lock (_connections)
            {
                others = _connections.FindAll(c => c != from && c.Pid != null);
            }
            foreach (Connection c in others)
                Send(c, message);
        }

        private void Send(Connection connection, string message)
        {
            try
            {
                connection.Socket.ASend(message + AsySocket.EndChar);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
