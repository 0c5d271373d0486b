using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Soldetia.NetMessage;
using Soldetia.SMSInterface;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// 004/005/006：消息、配置和短信的收发
    /// </summary>
    public class NetworkTests
    {
        /// <summary>
        /// 在本机任意端口监听的MsgServer
        /// </summary>
        internal static MsgServer StartMsgServer()
        {
            MsgServer server = new MsgServer { Host = "127.0.0.1", Port = 0 };
            server.Listen();
            server.Port = ((IPEndPoint)server.ServerSocket.LocalEndPoint).Port;
            return server;
        }

        [Fact]
        public void MsgClientAndMsgServerExchangeStrings()
        {
            MsgServer server = StartMsgServer();
            MsgClient client = new MsgClient { Host = server.Host, Port = server.Port };
            Assert.True(client.Connect());
            Socket accepted = server.ServerSocket.Accept();

            client.SendString(client.SendSocket, "你好 server");
            Assert.Equal("你好 server", server.CommonReceiveString(accepted));
            server.SendString(accepted, "你好 client");
            Assert.Equal("你好 client", client.CommonReceiveString(client.SendSocket));

            accepted.Close();
            Assert.ThrowsAny<SocketException>(() => client.CommonReceiveString(client.SendSocket));
            client.Close();
            server.Close();
        }

        [Fact]
        public void MsgContentArrivesInDocumentedPositions()
        {
            MsgServer server = StartMsgServer();
            MsgContent content = new MsgContent
            {
                MessageMark = MsgMarkDefine.CHATMESSAGE, Sender = "1001", SenderName = "张三", Receiver = "1002",
                Msg = "hello", Level = 1, HasAttach = 2, MemberIdCollection = "1001,1002", MemberNameCollection = "张三,李四",
                ChatForm = "chat1001", AttachFile = "srv/a.png", FileNameOnly = "a.png", AttachSize = "12",
                Font = "Arial", Font_Bold = true, Font_Size = 12, Font_Color = -16776961, AttachTextIndex = "3"
            };
            Thread sender = new Thread(() => content.SendMessage(server.Host, server.Port));
            sender.Start();
            Socket accepted = server.ServerSocket.Accept();
            sender.Join();
            string[] fields = MsgMarkDefine.GetReceiveString(server.CommonReceiveString(accepted));

            Assert.Equal(MsgMarkDefine.CHATMESSAGE, fields[0]);
            Assert.Equal("1001", fields[1]);
            Assert.Equal("张三", fields[2]);
            Assert.Equal("1002", fields[4]);
            Assert.Equal("hello", fields[5]);
            Assert.Equal("1", fields[6]);
            Assert.Equal("2", fields[7]);
            Assert.Equal("1001,1002", fields[8]);
            Assert.Equal("chat1001", fields[10]);
            Assert.Equal("srv/a.png", fields[11]);
            Assert.Equal("Arial", fields[14]);
            Assert.Equal("True", fields[16]);
            Assert.Equal("-16776961", fields[20]);
            Assert.Equal("3", fields[21]);
            server.Close();
        }

        /// <summary>
        /// 以固定应答回答一次请求的配置服务器
        /// </summary>
        private static MsgServer AnswerOnce(string answer)
        {
            MsgServer server = StartMsgServer();
            new Thread(() =>
            {
                Socket accepted = server.ServerSocket.Accept();
                server.CommonReceiveString(accepted);
                server.SendString(accepted, answer);
                Thread.Sleep(200);
                accepted.Close();
            }).Start();
            return server;
        }

        [Fact]
        public void ConfigMessageReadsSettingsFromField3()
        {
            string c = MsgMarkDefine.CUTCHAR.ToString();
            string settings = "OnLineServerIP=127.0.0.1" + MsgMarkDefine.CUTCHAR2 + "OnLineServerPort=7001" + MsgMarkDefine.CUTCHAR2 + "bad";
            MsgServer server = AnswerOnce("a" + c + "b" + c + "c" + c + settings + c + c + c + c + c + c + c);
            ConfigMessage config = new ConfigMessage(MsgMarkDefine.REQUESTFORCONFIG, server.Host, server.Port);
            Assert.Equal(2, config.ConfigCollection.Count);
            Assert.Equal("7001", config.ConfigCollection["OnLineServerPort"]);
            server.Close();

            server = AnswerOnce("only" + c + "three" + c + "fields");
            Exception error = Assert.Throws<NullReferenceException>(() => new ConfigMessage(MsgMarkDefine.REQUESTFORCONFIG, server.Host, server.Port));
            Assert.Contains("空数据1", error.Message);
            server.Close();
        }

        [Fact]
        public void SMSContentIsReceivedBySMSServer()
        {
            SMSServer server = new SMSServer { Host = "127.0.0.1", Port = 0 };
            server.Listen();
            server.Port = ((IPEndPoint)server.ServerSocket.LocalEndPoint).Port;
            SMSContent sms = new SMSContent { SMSReceived = "13800000000", SMSContents = "短信内容", Sender = "1001", MemberName = "李四" };
            sms.SmsSendTime = new SendTime(SendTimeType.AfterHours, 2, new DateTime(2026, 1, 2, 3, 4, 5));
            Thread sender = new Thread(() => sms.SendMessage(server.Host, server.Port));
            sender.Start();
            Socket accepted = server.ServerSocket.Accept();
            sender.Join();
            string[] fields = SMSContent.GetReceiveString(((ISMSServer)server).CommonReceiveString(accepted));

            Assert.Equal("13800000000", fields[0]);
            Assert.Equal("短信内容", fields[1]);
            Assert.Equal("1001", fields[3]);
            Assert.Equal("2", fields[8]);
            Assert.Equal("2", fields[9]);
            Assert.Equal("2026-01-02 03:04:05", fields[10]);
            server.Close();
        }
    }
}
