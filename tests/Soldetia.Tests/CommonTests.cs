using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Soldetia.Common;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// 001 Common：AsySocket、XmlHelper/AppSettings、FilePlus/FileUtil、拼音
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// 测试用的临时文件路径
        /// </summary>
        private static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "SoldetiaCommonTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void AsySocketClientAndListenerExchangeMessagesAndRaiseOnClosed()
        {
            AsySocket listener = new AsySocket("127.0.0.1", 0);
            List<string> serverGot = new List<string>();
            ManualResetEvent serverClosed = new ManualResetEvent(false);
            listener.OnAccept += delegate (AsySocket accepted)
            {
                accepted.OnStringDataAccept += delegate (string id, string data)
                {
                    lock (serverGot)
                    {
                        serverGot.Add(data);
                    }
                    accepted.ASend("002|" + data + AsySocket.EndChar);
                };
                accepted.OnClosed += delegate (string id, string message) { serverClosed.Set(); };
                accepted.BeginAcceptData();
            };
            listener.Listen(10);
            int port = ((IPEndPoint)listener.LinkObject.LocalEndPoint).Port;

            // 客户端与 frmLogin 一样绑定 LocalHostInfo 的第一个地址
            AsySocket client = new AsySocket(new LocalHostInfo().IPs[0], 0);
            List<string> clientGot = new List<string>();
            ManualResetEvent threeReplies = new ManualResetEvent(false);
            client.OnStringDataAccept += delegate (string id, string data)
            {
                lock (clientGot)
                {
                    clientGot.Add(data);
                    if (clientGot.Count == 3)
                    {
                        threeReplies.Set();
                    }
                }
            };
            client.LinkObject.Connect(new IPEndPoint(IPAddress.Loopback, port));
            client.BeginAcceptData();
            // 两条消息一次发出，一条分开发，服务端按 EndChar 分成三条
            client.ASend("001|张三|a" + AsySocket.EndChar + "Test" + AsySocket.EndChar);
            client.ASend("1a24b2c5|1" + AsySocket.EndChar);

            Assert.True(threeReplies.WaitOne(5000));
            Assert.Equal(new[] { "001|张三|a", "Test", "1a24b2c5|1" }, serverGot);
            Assert.Equal(new[] { "002|001|张三|a", "002|Test", "002|1a24b2c5|1" }, clientGot);

            client.LinkObject.Close();
            Assert.True(serverClosed.WaitOne(5000));
            listener.LinkObject.Close();
        }

        [Fact]
        public void XmlHelperCreatesConfigFileAndAppSettingsRoundTrips()
        {
            string file = TempFile("Soldetia.exe.config");
            XmlHelper xml = new XmlHelper(file, "configuration");
            xml.InsertElement("appSettings", "");
            xml.Save();

            Assert.Equal("", AppSettings.GetValue(file, "ConnectionPort"));
            AppSettings.SetValue(file, "ConnectionPort", "8000");
            AppSettings.SetValue(file, "ConnectionPort", "8001");
            AppSettings.SetValue(file, "ConnectionAddress", "127.0.0.1");
            Assert.Equal("8001", AppSettings.GetValue(file, "ConnectionPort"));
            Assert.Equal("127.0.0.1", AppSettings.GetValue(file, "ConnectionAddress"));

            // 再由 XmlHelper 读出：更新不新增节点，新键追加在 appSettings 末尾
            XmlHelper again = new XmlHelper(file, "configuration");
            Assert.Equal(2, again.GetNodeList("add").Count);
            Assert.Equal("ConnectionAddress", again.GetNodeList("add")[1].Attributes["key"].Value);
        }

        [Fact]
        public void FilePlusLinesRoundTripAndFileUtilMakesFoldersInsideTheGivenOne()
        {
            string file = TempFile("lsms.ini");
            FilePlus.UpdateTextContent(file, new[] { "13800000000", "短信内容", "" });
            Assert.Equal(new object[] { "13800000000", "短信内容", "" }, FilePlus.GetLinesFromTextFile(file));

            FilePlus.UpdateTextContent(file, "第一行" + Environment.NewLine + "第二行");
            Assert.Equal(new object[] { "第一行", "第二行" }, FilePlus.GetLinesFromTextFile(file));

            // 新目录和备份文件都在给出的目录之内
            string dir = Path.GetDirectoryName(file);
            string made = FileUtil.CreateGuidDirectory(dir + "/");
            Assert.Equal(new[] { made.TrimEnd('/') }, Directory.GetDirectories(dir));
            File.WriteAllText(Path.Combine(made, "20260101000000a.txt"), "x");
            string backup = FileUtil.BackupFile(dir + "/", Path.GetFileName(made.TrimEnd('/')) + "/20260101000000a.txt");
            Assert.True(File.Exists(dir + "/" + backup));
            Assert.Equal(2, Directory.GetFiles(made).Length);
        }

        [Fact]
        public void PinyinFirstLettersAndEveryReading()
        {
            Assert.Equal("ZG", StringPlus.GetChinesePinyinFirstLetter("中国"));
            // 非汉字原样保留
            Assert.Equal("ZGa1", StringPlus.GetChinesePinyinFirstLetter("中国a1"));
            // 卜 bo/bǔ/pū，地 de/dì：每种读音组合各一项，声调去掉，按字母排序
            Assert.Equal(new[] { "bode", "bodi", "bude", "budi", "pude", "pudi" }, StringPlus.GetChinesePinyin("卜地"));
            // 长：常用读音 zhǎng 在前(首字母取第一个读音)，另一读音 cháng 也在
            Assert.Equal(new[] { "zhang", "chang" }, StringPlus.GetChinesePinyin('长'));
        }
    }
}
