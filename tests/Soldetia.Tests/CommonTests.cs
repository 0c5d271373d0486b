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

        #region 规则(001 Common 第二部分)
        /// <summary>
        /// 表格单元格校验：空单元格得 false 而不抛异常，小数和金额与文本框一样校验
        /// </summary>
        [Fact]
        public void GridCellInputLimitChecksEmptyDecimalAndMoneyCells()
        {
            System.Windows.Forms.DataGridViewTextBoxCell cell = new System.Windows.Forms.DataGridViewTextBoxCell();
            Assert.False(Soldetia.Common.FormFunction.WinFormTextInputLimit.TextFileLimit(cell, 10, 2, Soldetia.Common.FormFunction.DataType.Integer));
            cell.Value = "12a";
            Assert.False(Soldetia.Common.FormFunction.WinFormTextInputLimit.TextFileLimit(cell, 10, 2, Soldetia.Common.FormFunction.DataType.Decimal));
            cell.Value = "-1.5";
            Assert.False(Soldetia.Common.FormFunction.WinFormTextInputLimit.TextFileLimit(cell, 10, 2, Soldetia.Common.FormFunction.DataType.PositiveMoney));
        }

        /// <summary>
        /// 绑定到 HtmlSelect 的值选中对应的选项，不改写选项的值
        /// </summary>
        [Fact]
        public void ListControlsBindSelectsTheMatchingOption()
        {
            System.Web.UI.HtmlControls.HtmlSelect select = new System.Web.UI.HtmlControls.HtmlSelect();
            select.Items.Add(new System.Web.UI.WebControls.ListItem("甲", "1"));
            select.Items.Add(new System.Web.UI.WebControls.ListItem("乙", "2"));
            ListControls controls = new ListControls();
            controls.NeedBindControl.Add(select, "2");
            controls.BindValueToControl();
            Assert.Equal(1, select.SelectedIndex);
            Assert.Equal("1", select.Items[0].Value);
        }

        /// <summary>
        /// GetSystemInfo 按本进程指针宽度的 SYSTEM_INFO 写入，处理器个数读对
        /// </summary>
        [Fact]
        public void LocalHostInfoReadsSystemInfoInThePointerSizedLayout()
        {
            Assert.Equal(IntPtr.Size == 8 ? 48 : 36, System.Runtime.InteropServices.Marshal.SizeOf(typeof(LocalHostInfo.CPU_INFO)));
            Assert.True(new LocalHostInfo().DwNumberOfProcessors > 0);
        }

        /// <summary>
        /// 数字字母判断不反；打印表格跳过隐藏列的数据、空单元格不抛异常
        /// </summary>
        [Fact]
        public void PublicFunctionChecksLettersAndPrintsGridsUnderTheirHeaders()
        {
            PublicFunction function = new PublicFunction();
            Assert.True(function.IsNumberOrZiMu("abc123"));
            Assert.False(function.IsNumberOrZiMu("abc 123"));

            System.Windows.Forms.DataGridView dgv = new System.Windows.Forms.DataGridView { AllowUserToAddRows = false };
            dgv.Columns.Add("a", "A");
            dgv.Columns.Add("b", "B");
            dgv.Columns[0].DataPropertyName = "a";
            dgv.Columns[1].DataPropertyName = "b";
            dgv.Columns[1].Visible = false;
            dgv.Rows.Add("1", "HIDDEN");
            List<string> columns = new List<string> { "a", "b" };
            using (System.Drawing.Font font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12))
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(200, 90))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                g.Clear(System.Drawing.Color.White);
                function.PrintDataGridView(g, font, dgv, columns, System.Drawing.Point.Empty, 100, 30);
                // 隐藏列只有一个表头位置也没有，第二格(第 1 行第 1 列)保持空白
                for (int x = 100; x < 200; x++)
                {
                    for (int y = 30; y < 60; y++)
                    {
                        Assert.Equal(System.Drawing.Color.White.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
                    }
                }
                // 新行占位行的单元格为空
                dgv.AllowUserToAddRows = true;
                function.PrintDataGridView(g, font, dgv, columns, System.Drawing.Point.Empty, 100, 30);
            }
        }

        /// <summary>
        /// 数据库类型映射到运行时类型；中文、身份证、自然数判断
        /// </summary>
        [Fact]
        public void StringPlusMapsTypesAndChecksChineseIdentityAndNumbers()
        {
            object type = typeof(StringPlus).GetMethod("ToDotNetType", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new StringPlus(), new object[] { System.Data.DbType.Int32 });
            Assert.Equal(typeof(int), type);
            Assert.False(StringPlus.IsChineseChar('a'));
            Assert.True(StringPlus.IsChineseChar('中'));
            Assert.False(StringPlus.IsChineseChar("abc"));
            Assert.True(StringPlus.IsChineseChar("中文"));
            Assert.True(StringPlus.isIdentity("110105491231002"));
            Assert.False(StringPlus.isIdentity("1101054912310021"));
            Assert.False(StringPlus.isNNumber("12ab"));
            // 出生日期位置有字母
            Assert.False(StringPlus.isCard("1101051949ab31002x"));
        }

        /// <summary>
        /// 设置值只写 appSettings，别的节里同 key 的 add 不动；删除节点跳过注释和没有该属性的节点
        /// </summary>
        [Fact]
        public void AppSettingsWritesOnlyAppSettingsAndXmlHelperRemovesPastOtherNodes()
        {
            string file = TempFile("Soldetia.exe.config");
            File.WriteAllText(file, "<configuration><other><add key=\"ConnectionPort\" value=\"x\" /></other><appSettings /></configuration>");
            AppSettings.SetValue(file, "ConnectionPort", "17500");
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(file);
            Assert.Equal("x", doc.SelectSingleNode("//other/add").Attributes["value"].Value);
            Assert.Equal("17500", doc.SelectSingleNode("//appSettings/add[@key='ConnectionPort']").Attributes["value"].Value);

            string contacts = TempFile("OftenContactUsers.xml");
            File.WriteAllText(contacts, "<OftenContactUsers><!-- 常用联系人 --><note /><user UserPID=\"1001\" /><user UserPID=\"1002\" /></OftenContactUsers>");
            XmlHelper xml = new XmlHelper(contacts, "OftenContactUsers");
            xml.RemoveElement("user", "UserPID", "1002");
            xml.Save();
            System.Xml.XmlNodeList users = new XmlHelper(contacts, "OftenContactUsers").GetNodeList("user");
            Assert.Equal(1, users.Count);
            Assert.Equal("1001", users[0].Attributes["UserPID"].Value);
        }

        /// <summary>
        /// 金额、身份证校验(本类返回 true 表示不合格)
        /// </summary>
        [Fact]
        public void ControlValidateRefusesLetterForPointAndChecksIdentityLength()
        {
            Assert.True(ControlValidate.IsMoney("12a5"));
            Assert.False(ControlValidate.IsMoney("12.5"));
            Assert.False(ControlValidate.IsIdentity("110105491231002"));
            Assert.True(ControlValidate.IsIdentity("1101054912310021"));
        }

        /// <summary>
        /// 没有扩展名的文件名得空扩展名
        /// </summary>
        [Fact]
        public void FileUtilGivesNoExtensionForANameWithoutDot()
        {
            Assert.Equal("", FileUtil.FileExtend("README"));
        }
        #endregion
    }
}
