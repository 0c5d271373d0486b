using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Soldetia.NetMessage;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// 004：消息和配置的收发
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
    }
}
