/*
 * Tests the socket message layer over loopback. StartMsgServer listens on a free port and is
 * shared with the contact tests. MsgClient and MsgServer exchange strings, ConfigMessage parses a
 * fixed answer from AnswerOnce, SendMission opens one connection per receiver, and the header
 * helpers escape HTML. Each server started is closed at the end of its test.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Soldetia.NetMessage;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// Soldetia.NetMessage：消息和配置的收发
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
            // Port 0 lets the system pick a free port, and the real port is read back from the
            // bound socket so clients can connect.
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

            // Strings travel both ways over the one connection: from the client's SendSocket to
            // the accepted socket, and back.
            client.SendString(client.SendSocket, "你好 server");
            Assert.Equal("你好 server", server.CommonReceiveString(accepted));
            server.SendString(accepted, "你好 client");
            Assert.Equal("你好 client", client.CommonReceiveString(client.SendSocket));

            accepted.Close();
            // Once the server side has closed, a further receive on the client throws a
            // SocketException.
            Assert.ThrowsAny<SocketException>(() => client.CommonReceiveString(client.SendSocket));
            client.Close();
            server.Close();
        }

        /// <summary>
        /// 以固定应答回答一次请求的配置服务器
        /// </summary>
        private static MsgServer AnswerOnce(string answer)
        {
            MsgServer server = StartMsgServer();
            // A background thread serves exactly one connection: it reads the request, sends the
            // fixed answer and waits 200 ms before closing the accepted socket.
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
            string settings = "OnLineServerIP=127.0.0.1" + MsgMarkDefine.CUTCHAR2 + "OnLineServerPort=7001" + MsgMarkDefine.CUTCHAR2 + "bad"
                + MsgMarkDefine.CUTCHAR2 + "Db=Server=db1;Database=im";
            // The answer has 11 fields: a, b and c, the settings in field 3, then seven empty
            // ones. Of the four settings, bad has no = and is dropped, leaving 3, and Db keeps
            // everything after its first =.
            MsgServer server = AnswerOnce("a" + c + "b" + c + "c" + c + settings + c + c + c + c + c + c + c);
            ConfigMessage config = new ConfigMessage(MsgMarkDefine.REQUESTFORCONFIG, server.Host, server.Port);
            Assert.Equal(3, config.ConfigCollection.Count);
            Assert.Equal("7001", config.ConfigCollection["OnLineServerPort"]);
            // 值里含"="的设置也保留
            Assert.Equal("Server=db1;Database=im", config.ConfigCollection["Db"]);
            server.Close();

            server = AnswerOnce("only" + c + "three" + c + "fields");
            // Three fields stop short of field 3, and the constructor throws a
            // NullReferenceException whose message carries that text.
            Exception error = Assert.Throws<NullReferenceException>(() => new ConfigMessage(MsgMarkDefine.REQUESTFORCONFIG, server.Host, server.Port));
            Assert.Contains("空数据1", error.Message);
            server.Close();
        }

        /// <summary>
        /// SendMission逐个接收者发送，接收者字段为"编号,名字"
        /// </summary>
        [Fact]
        public void SendMissionSendsEachReceiverWithItsOwnName()
        {
            MsgServer server = StartMsgServer();
            List<string> receivers = new List<string>();
            // The reader accepts two connections in turn, one per receiver, and keeps field 4 of
            // each message; the list is read only after Join.
            Thread reader = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    Socket accepted = server.ServerSocket.Accept();
                    receivers.Add(MsgMarkDefine.GetReceiveString(server.CommonReceiveString(accepted))[4]);
                    accepted.Close();
                }
            });
            reader.Start();
            new MsgContent { MessageMark = MsgMarkDefine.SYSMESSAGE, Sender = "1001" }
                .SendMission("1002,1003", "李四,王五", "{0}开会", "明天", "B1", "C1", "0", "2026-01-01 08:00:00", server.Host, server.Port);
            // Join is bounded, so a missing connection fails the assertion instead of hanging the
            // test.
            reader.Join(5000);
            // Ids and names are paired by position: the first id goes with the first name, the
            // second with the second.
            Assert.Equal(new[] { "1002,李四", "1003,王五" }, receivers);
            server.Close();
        }

        /// <summary>
        /// 消息头里的发送者和名字按HTML转义，标记只作文字显示
        /// </summary>
        [Fact]
        public void MsgSendHtmlEncodesSenderAndName()
        {
            DateTime time = new DateTime(2026, 1, 1, 8, 0, 0);
            // MsgSendHtml writes the escaped id(name) followed by the time as yyyy-MM-dd HH:mm:ss
            // before </FONT>; MsgSendHtml1 is checked for the same id(name) escaping.
            string blue = MsgMarkDefine.MsgSendHtml("1002", "<b>Li</b>", time);
            string green = MsgMarkDefine.MsgSendHtml1("<i>1001</i>", "Zhang", time);
            Assert.Contains("1002(&lt;b&gt;Li&lt;/b&gt;) 2026-01-01 08:00:00</FONT>", blue);
            Assert.Contains("&lt;i&gt;1001&lt;/i&gt;(Zhang)", green);
        }
    }
}
