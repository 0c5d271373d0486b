using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Soldetia.Common;
using Soldetia.NetMessage;
using Soldetia.Network;
using Soldetia.Server;
using Soldetia.SMSInterface;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// 客户端的类对替身服务器(stubs/Server)：配置、登录、上下线、消息、修改密码、文件和短信
    /// </summary>
    public class ServerTests
    {
        private const string HOST = "127.0.0.1";
        private const string HANDSHAKE = "57e17422-0c74-4c1a-bc0c-a3e7885f9863";
        private const int TIMEOUT = 5000;

        /// <summary>
        /// 本机空闲端口上运行的替身服务器(整个测试类共用，各测试用不同的用户)
        /// </summary>
        private static readonly ServerSettings Server = StartServer();

        internal static ServerSettings StartServer()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SoldetiaServerTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ServerSettings settings = new ServerSettings();
            settings.DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml");
            settings.FileFolder = Path.Combine(dir, "Files");
            settings.SMSLog = Path.Combine(dir, "SmsLog.txt");
            new StandInServer(settings).Start();
            return settings;
        }

        #region 在线连接
        /// <summary>
        /// 像frmLogin/frmMain那样连接在线服务器，收到的每条消息放入received
        /// </summary>
        private static AsySocket ConnectOnline(BlockingCollection<string> received)
        {
            AsySocket socket = new AsySocket(HOST, 0);
            socket.OnStringDataAccept += (id, message) => received.Add(message);
            socket.LinkObject.Connect(HOST, Server.OnLinePort);
            socket.BeginAcceptData();
            return socket;
        }

        /// <summary>
        /// 等待以start开头的消息，超时返回null
        /// </summary>
        private static string WaitFor(BlockingCollection<string> received, string start)
        {
            string message;
            while (received.TryTake(out message, TIMEOUT))
            {
                if (message.StartsWith(start))
                    return message;
            }
            return null;
        }

        /// <summary>
        /// 发送上线握手，再请求用户XML(答复到达时握手已处理)
        /// </summary>
        private static string HandshakeAndUserXml(AsySocket socket, BlockingCollection<string> received, string cid, string group, string pid)
        {
            socket.ASend(HANDSHAKE + "|" + cid + "|" + group + "|" + pid + "|" + AsySocket.EndChar);
            socket.ASend(MsgMarkDefine.FORUSERXML + "|" + pid + AsySocket.EndChar);
            return WaitFor(received, MsgMarkDefine.FORUSERXML).Split('|')[1];
        }
        #endregion

        #region 消息连接
        /// <summary>
        /// 像frmMain.ConnectMessageServer那样登记长连接
        /// </summary>
        private static MsgClient RegisterMessage(string pid)
        {
            MsgClient client = new MsgClient { Host = HOST, Port = Server.MessagePort };
            client.Connect();
            client.SendSocket.ReceiveTimeout = TIMEOUT;
            client.SendString(client.SendSocket, MsgMarkDefine.GetSendString("001", pid, null, null, null, DateTime.Now, 0, false, null, null, null));
            Thread.Sleep(300);
            return client;
        }

        private static MsgContent Chat(string sender, string receiver, string text)
        {
            return new MsgContent
            {
                MessageMark = MsgMarkDefine.CHATMESSAGE, Sender = sender, SenderName = "张三", Receiver = receiver, Msg = text,
                HasAttach = 0, MemberIdCollection = sender + "," + receiver, MemberNameCollection = "张三", ChatForm = "chat" + sender,
                Font = "Arial", Font_Bold = true, Font_Size = 12, Font_Color = 255
            };
        }
        #endregion

        [Fact]
        public void ConfigFetchNamesTheServices()
        {
            ConfigMessage config = new ConfigMessage("YOUR_LAN_CONFIG_KEY", HOST, Server.ConfigPort);

            Assert.Equal(9, config.ConfigCollection.Count);
            Assert.Equal(HOST, config.ConfigCollection["OnLineServerIP"]);
            Assert.Equal(Server.OnLinePort.ToString(), config.ConfigCollection["OnLineServerPort"]);
            Assert.Equal(Server.MessagePort.ToString(), config.ConfigCollection["MessageServerPort"]);
            Assert.Equal(Server.FileUpLoadPort.ToString(), config.ConfigCollection["FileServerUpLoadPort"]);
            Assert.Equal(Server.FileDownLoadPort.ToString(), config.ConfigCollection["FileDownLoadPort"]);
            Assert.Equal(Server.SMSPort.ToString(), config.ConfigCollection["SMSServerPort"]);
        }

        [Fact]
        public void LoginAnswersRightWrongAndAlreadyOnline()
        {
            BlockingCollection<string> login = new BlockingCollection<string>();
            BlockingCollection<string> main = new BlockingCollection<string>();
            AsySocket loginSocket = ConnectOnline(login);
            AsySocket mainSocket = ConnectOnline(main);

            loginSocket.ASend("001|1001|1001|" + AsySocket.EndChar);
            Assert.Equal("002|true|C01|张三|G0101", WaitFor(login, "002"));
            loginSocket.ASend("001|1001|wrong|" + AsySocket.EndChar);
            Assert.Equal("002|false|0", WaitFor(login, "002"));

            HandshakeAndUserXml(mainSocket, main, "C01", "G0101", "1001");
            loginSocket.ASend("001|1001|1001|" + AsySocket.EndChar);
            Assert.Equal("002|false|127.0.0.1", WaitFor(login, "002"));

            loginSocket.LinkObject.Close();
            mainSocket.LinkObject.Close();
        }

        [Fact]
        public void PresenceIsRelayedToOtherUsers()
        {
            BlockingCollection<string> first = new BlockingCollection<string>();
            BlockingCollection<string> second = new BlockingCollection<string>();
            AsySocket firstSocket = ConnectOnline(first);
            AsySocket secondSocket = ConnectOnline(second);
            HandshakeAndUserXml(firstSocket, first, "C01", "G0101", "1002");

            string userXml = HandshakeAndUserXml(secondSocket, second, "C01", "G0101", "1003");
            Assert.Equal(HANDSHAKE + "|C01|G0101|1003|", WaitFor(first, HANDSHAKE));

            // frmMain.BindUser 读DataSet，SetOnlineState 取UserPID之后的第11个元素
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(userXml));
            Assert.Equal("True", ds.Tables[0].Select("UserPID='1003'")[0]["OnLine"]);
            Assert.Equal("False", ds.Tables[0].Select("UserPID='2003'")[0]["OnLine"]);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(userXml);
            XmlNode node = doc.GetElementsByTagName("UserPID")[0];
            for (int i = 0; i < 11; i++)
                node = node.NextSibling;
            Assert.Equal("OnLine", node.Name);

            secondSocket.LinkObject.Close();
            Assert.Equal("004|C01|G0101|1003", WaitFor(first, "004"));
            firstSocket.LinkObject.Close();
        }

        [Fact]
        public void ChatMessageReachesTheReceiverInItsLayout()
        {
            MsgClient receiver = RegisterMessage("1004");
            receiver.SendSocket.Send(new byte[] { 1, 0 });

            Chat("1001", "1004", "你好").SendMessage(HOST, Server.MessagePort);
            string[] fields = MsgMarkDefine.GetReceiveString(receiver.CommonReceiveString(receiver.SendSocket));

            Assert.Equal(MsgMarkDefine.CHATMESSAGE, fields[0]);
            Assert.Equal("1001", fields[1]);
            Assert.Equal("张三", fields[2]);
            Assert.Equal("0", fields[5]);
            Assert.Equal("你好", fields[7]);
            Assert.Equal("1001,1004", fields[8]);
            Assert.Equal("chat1001", fields[10]);
            Assert.Equal("Arial", fields[14]);
            Assert.Equal("255", fields[20]);
            Assert.True((DateTime.Now - DateTime.Parse(fields[23])).TotalMinutes < 1);
            receiver.Close();
        }

        [Fact]
        public void OfflineMessageIsDeliveredOnRegistration()
        {
            Chat("1001", "2001", "离线时发送").SendMessage(HOST, Server.MessagePort);
            Thread.Sleep(300);
            MsgClient receiver = RegisterMessage("2001");
            string[] fields = MsgMarkDefine.GetReceiveString(receiver.CommonReceiveString(receiver.SendSocket));

            Assert.Equal(MsgMarkDefine.DOWNLINEMESSAGE, fields[0]);
            Assert.Equal("1001", fields[1]);
            Assert.Equal("离线时发送", fields[7]);
            receiver.Close();
        }

        [Fact]
        public void PasswordChangeIsCheckedAndAnswered()
        {
            MsgClient registered = RegisterMessage("2002");
            string[] attempts = { "wrong", "2002" };
            string[][] answers = new string[2][];
            for (int i = 0; i < attempts.Length; i++)
            {
                // frmPersonDetail 的修改密码请求
                MsgClient client = new MsgClient { Host = HOST, Port = Server.MessagePort };
                client.Connect();
                client.SendString(client.SendSocket, MsgMarkDefine.UPDATEPWD + '\u0001' + "2002" + '\u0001' + attempts[i] + '\u0001' + "new2002" + '\u0001' + DateTime.Now);
                client.Close();
                answers[i] = MsgMarkDefine.GetReceiveString(registered.CommonReceiveString(registered.SendSocket));
            }

            Assert.Equal(new[] { MsgMarkDefine.UPDATEPWDBACK, "false", "notcorrect" }, answers[0]);
            Assert.Equal(new[] { MsgMarkDefine.UPDATEPWDBACK, "true" }, answers[1]);
            registered.Close();
        }

        [Fact]
        public void FileIsUploadedAndDownloaded()
        {
            string dir = Path.GetDirectoryName(Server.SMSLog);
            string local = Path.Combine(dir, "upload.bin");
            byte[] content = new byte[150000];
            new Random(1).NextBytes(content);
            File.WriteAllBytes(local, content);

            IFileClient upload = new FileClient { Host = HOST, Port = Server.FileUpLoadPort, SendFileName = local };
            upload.SaveFileName = @"Soldetia\ChatMessageAttach\upload.bin";
            upload.Connect();
            upload.SendFileBytes(upload.ClientSocket);
            upload.Close();
            Assert.NotEqual(SynchronousSocket.ERRORCODE, upload.DataCode);

            IFileClient download = new FileClient { Host = HOST, Port = Server.FileDownLoadPort };
            download.Connect();
            string saved = Path.Combine(dir, "download.bin");
            download.DownFile(download.ClientSocket, upload.DataPath, saved);
            download.Close();
            Assert.Equal(content, File.ReadAllBytes(saved));
        }

        [Fact]
        public void SmsRecordIsLogged()
        {
            SMSContent sms = new SMSContent { SMSReceived = "13900002003", SMSContents = "明天开会", Sender = "张三", MemberName = "张三" };
            sms.SmsSendTime = new SendTime(SendTimeType.AfterHours, 2, new DateTime(2026, 1, 2, 3, 4, 5));
            sms.SendMessage(HOST, Server.SMSPort);

            string log = "";
            for (int i = 0; i < 50 && !log.Contains("13900002003"); i++)
            {
                Thread.Sleep(100);
                if (File.Exists(Server.SMSLog))
                    log = File.ReadAllText(Server.SMSLog);
            }
            Assert.Contains("号码=13900002003", log);
            Assert.Contains("内容=明天开会", log);
            Assert.Contains("发送方式=AfterHours(2)", log);
            Assert.Contains("发送时间=2026-01-02 03:04:05", log);
        }
    }
}
