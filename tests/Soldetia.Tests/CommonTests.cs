/*
 * xUnit tests that drive the Soldetia.Common helpers against real resources: a loopback socket
 * pair, temporary config and text files, GDI+ drawing onto a bitmap, and WinForms and WebForms
 * controls built in memory. Tests that touch disk get paths from TempFile, which gives every call
 * its own new directory. This means tests that reuse a file name such as Soldetia.exe.config never
 * see each other's files. The socket test coordinates its threads with ManualResetEvent waits
 * capped at five seconds, so a hang shows up as a failed assertion rather than a stuck run.
 */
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
    /// Soldetia.Common：AsySocket、XmlHelper/AppSettings、FilePlus/FileUtil、拼音
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// 测试用的临时文件路径
        /// </summary>
        private static string TempFile(string name)
        {
            // A new GUID per call, formatted N (32 hex digits, no hyphens), gives every call a
            // directory of its own.
            string dir = Path.Combine(Path.GetTempPath(), "SoldetiaCommonTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Only the directory is created, and the returned file does not exist yet. Each test
            // either writes it or lets the code under test create it.
            return Path.Combine(dir, name);
        }

        [Fact]
        public void AsySocketClientAndListenerExchangeMessagesAndRaiseOnClosed()
        {
            // Port 0 lets the operating system pick a free port. The real number is read back from
            // the bound socket after Listen.
            AsySocket listener = new AsySocket("127.0.0.1", 0);
            List<string> serverGot = new List<string>();
            ManualResetEvent serverClosed = new ManualResetEvent(false);
            // Handlers are attached to each accepted connection before BeginAcceptData starts
            // reading, so the echo handler exists before any data can arrive.
            listener.OnAccept += delegate (AsySocket accepted)
            {
                accepted.OnStringDataAccept += delegate (string id, string data)
                {
                    // The callback runs on a socket I/O thread, not the test thread, hence the
                    // lock around the shared list.
                    lock (serverGot)
                    {
                        serverGot.Add(data);
                    }
                    // Echoes each message back prefixed with 002| and terminated by EndChar, so
                    // the client can split replies the same way.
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
                    // The event fires only on the third reply. Replies may arrive in any number of
                    // reads, so the code counts messages, not reads.
                    if (clientGot.Count == 3)
                    {
                        threeReplies.Set();
                    }
                }
            };
            // Connect is called on the underlying socket, and BeginAcceptData follows it because
            // reading needs a connected socket.
            client.LinkObject.Connect(new IPEndPoint(IPAddress.Loopback, port));
            client.BeginAcceptData();
            // 两条消息一次发出，一条分开发，服务端按 EndChar 分成三条
            client.ASend("001|张三|a" + AsySocket.EndChar + "Test" + AsySocket.EndChar);
            client.ASend("1a24b2c5|1" + AsySocket.EndChar);

            // If framing merged or lost a message, the count would never reach three and WaitOne
            // would return false after five seconds.
            Assert.True(threeReplies.WaitOne(5000));
            // Order is asserted too, so the single connection must hand messages over in send
            // order.
            Assert.Equal(new[] { "001|张三|a", "Test", "1a24b2c5|1" }, serverGot);
            Assert.Equal(new[] { "002|001|张三|a", "002|Test", "002|1a24b2c5|1" }, clientGot);

            // Closing the client socket must make the server side raise OnClosed, which sets
            // serverClosed.
            client.LinkObject.Close();
            Assert.True(serverClosed.WaitOne(5000));
            listener.LinkObject.Close();
        }

        [Fact]
        public void XmlHelperCreatesConfigFileAndAppSettingsRoundTrips()
        {
            string file = TempFile("Soldetia.exe.config");
            // The path does not exist yet. The test relies on XmlHelper building a document whose
            // root is the second argument, and Save writing it.
            XmlHelper xml = new XmlHelper(file, "configuration");
            xml.InsertElement("appSettings", "");
            xml.Save();

            // A key not yet present reads back as an empty string rather than null or an
            // exception.
            Assert.Equal("", AppSettings.GetValue(file, "ConnectionPort"));
            AppSettings.SetValue(file, "ConnectionPort", "8000");
            // Writing the same key a second time must update the existing add node, which the
            // count check further down confirms.
            AppSettings.SetValue(file, "ConnectionPort", "8001");
            AppSettings.SetValue(file, "ConnectionAddress", "127.0.0.1");
            Assert.Equal("8001", AppSettings.GetValue(file, "ConnectionPort"));
            Assert.Equal("127.0.0.1", AppSettings.GetValue(file, "ConnectionAddress"));

            // 再由 XmlHelper 读出：更新不新增节点，新键追加在 appSettings 末尾
            XmlHelper again = new XmlHelper(file, "configuration");
            // Three SetValue calls leave two add nodes: 8000 and then 8001 share one, and
            // ConnectionAddress adds the second.
            Assert.Equal(2, again.GetNodeList("add").Count);
            Assert.Equal("ConnectionAddress", again.GetNodeList("add")[1].Attributes["key"].Value);
        }

        [Fact]
        public void FilePlusLinesRoundTripAndFileUtilMakesFoldersInsideTheGivenOne()
        {
            string file = TempFile("lsms.ini");
            // The trailing empty string must come back as a third line. GetLinesFromTextFile
            // yields object elements, so the expected arrays are object[].
            FilePlus.UpdateTextContent(file, new[] { "13800000000", "短信内容", "" });
            Assert.Equal(new object[] { "13800000000", "短信内容", "" }, FilePlus.GetLinesFromTextFile(file));

            // The string overload writes the text as given, and splitting on NewLine yields two
            // lines.
            FilePlus.UpdateTextContent(file, "第一行" + Environment.NewLine + "第二行");
            Assert.Equal(new object[] { "第一行", "第二行" }, FilePlus.GetLinesFromTextFile(file));

            // 新目录和备份文件都在给出的目录之内
            string dir = Path.GetDirectoryName(file);
            // The trailing slash is part of the argument. The returned path also ends in '/',
            // which is trimmed before comparing with Directory.GetDirectories.
            string made = FileUtil.CreateGuidDirectory(dir + "/");
            // Exactly one subdirectory shows nothing else was created in dir.
            Assert.Equal(new[] { made.TrimEnd('/') }, Directory.GetDirectories(dir));
            File.WriteAllText(Path.Combine(made, "20260101000000a.txt"), "x");
            // BackupFile takes a base directory and a path relative to it. It returns a path
            // relative to the same base, which is why File.Exists joins them.
            string backup = FileUtil.BackupFile(dir + "/", Path.GetFileName(made.TrimEnd('/')) + "/20260101000000a.txt");
            Assert.True(File.Exists(dir + "/" + backup));
            // Two files in made (the original plus its backup) show the backup lands beside the
            // source.
            Assert.Equal(2, Directory.GetFiles(made).Length);
        }

        [Fact]
        public void PinyinFirstLettersAndEveryReading()
        {
            // First letters come out in upper case. Below, three toneless readings of the first
            // character times two of the second give the six expected strings.
            Assert.Equal("ZG", StringPlus.GetChinesePinyinFirstLetter("中国"));
            // 非汉字原样保留
            Assert.Equal("ZGa1", StringPlus.GetChinesePinyinFirstLetter("中国a1"));
            // 卜 bo/bǔ/pū，地 de/dì：每种读音组合各一项，声调去掉，按字母排序
            Assert.Equal(new[] { "bode", "bodi", "bude", "budi", "pude", "pudi" }, StringPlus.GetChinesePinyin("卜地"));
            // 长：常用读音 zhǎng 在前(首字母取第一个读音)，另一读音 cháng 也在
            Assert.Equal(new[] { "zhang", "chang" }, StringPlus.GetChinesePinyin('长'));
        }

        #region 规则(加密、单据编码、日期、压缩、列排序、SQL、金额、地图)

        /// <summary>
        /// CryptoData：损坏的密文解密失败时按说明返回 null，不抛异常
        /// </summary>
        [Fact]
        public void CryptoDataDecryptOfDamagedTextGivesNull()
        {
            // The input is valid Base64 for 16 bytes, so any failure comes from decryption itself,
            // not from Base64 parsing. Decrypt must return null rather than throw.
            Assert.Null(new CryptoData().Decrypt(Convert.ToBase64String(new byte[16])));
        }

        /// <summary>
        /// DefinedCodes：流水号、年/月/日流水号接着上一个代码加一，带标志字符的上一个代码也一样
        /// </summary>
        [Fact]
        public void DefinedCodesNextBillCodeFollowsThePreviousOne()
        {
            DateTime day = new DateTime(2024, 5, 6);
            // Arguments are prefix, previous code, date, serial width 4 and a mode. Mode 3 has no
            // date part, so BX0007 plus one gives BX0008.
            Assert.Equal("BX0008", Soldetia.Common.BaseFunction.DefinedCodes.CreateBillCode("BX", "BX0007", day, 4, 3, null));
            // Mode 4 puts the four-digit year between prefix and serial.
            Assert.Equal("BX20240008", Soldetia.Common.BaseFunction.DefinedCodes.CreateBillCode("BX", "BX20240007", day, 4, 4, null));
            // Mode 5 adds the two-digit month after the year.
            Assert.Equal("BX2024050008", Soldetia.Common.BaseFunction.DefinedCodes.CreateBillCode("BX", "BX2024050007", day, 4, 5, null));
            // Mode 6 adds the two-digit day as well.
            Assert.Equal("BX202405060008", Soldetia.Common.BaseFunction.DefinedCodes.CreateBillCode("BX", "BX202405060007", day, 4, 6, null));
            // The flag F follows the prefix, before the date part. The previous code carries the
            // same flag, and the serial still continues from 0007.
            Assert.Equal("BXF202405060008", Soldetia.Common.BaseFunction.DefinedCodes.CreateBillCode("BX", "BXF202405060007", day, 4, 6, "F"));
        }

        /// <summary>
        /// DateTimeString：一周从周日开始，1月1日总在第1周，其后的周日开始下一周
        /// </summary>
        [Fact]
        public void DateTimeStringWeekOfYearStartsAtWeekOne()
        {
            // 2023-01-01 是周日，2022-01-01 是周六
            Assert.Equal(1, DateTimeString.CalcWeekOfYear(new DateTime(2023, 1, 1)));
            // The day after a Saturday is a Sunday, which opens the next week, so the second day
            // of that year is already in week 2.
            Assert.Equal(2, DateTimeString.CalcWeekOfYear(new DateTime(2022, 1, 2)));
        }

        /// <summary>
        /// FileCompression：压缩到已有的更长文件时，旧内容不留在压缩包之后
        /// </summary>
        [Fact]
        public void FileCompressionCompressReplacesALongerDestination()
        {
            string source = TempFile("a.txt");
            File.WriteAllText(source, "聊天记录");
            string fresh = source + ".gz";
            string old = source + ".old.gz";
            // The existing destination is 10000 bytes, far longer than the compressed short text.
            // The byte comparison below passes only if no old bytes remain past the new output.
            File.WriteAllBytes(old, new byte[10000]);
            FileCompression compression = new FileCompression();
            Assert.True(compression.Compress(source, fresh));
            Assert.True(compression.Compress(source, old));
            // The same input, compressed to a new file and over the old one, must give identical
            // bytes.
            Assert.Equal(File.ReadAllBytes(fresh), File.ReadAllBytes(old));
        }

        /// <summary>
        /// TableColumns：列按 Sort 的数值排序，10 在 2 之后
        /// </summary>
        [Fact]
        public void TableColumnsSortsColumnsByNumber()
        {
            string file = TempFile("TableColumns.xml");
            // Sort values appear as 10 then 2. Text ordering would put 10 first, and the
            // assertions require numeric ordering.
            File.WriteAllText(file, "<DocumentElement>"
                + "<TableColumnsSet><TableName>User</TableName><ColumnName>Tel</ColumnName><Sort>10</Sort></TableColumnsSet>"
                + "<TableColumnsSet><TableName>User</TableName><ColumnName>Name</ColumnName><Sort>2</Sort></TableColumnsSet>"
                + "</DocumentElement>");
            // The view holds only rows whose TableName is User, ordered by Sort.
            System.Data.DataView view = new TableColumns(file).GetTableColumnsSet("User");
            Assert.Equal("Name", view[0]["ColumnName"]);
            Assert.Equal("Tel", view[1]["ColumnName"]);
        }

        /// <summary>
        /// Common.inSQL：单引号字符串里的双引号原样保留，单引号成对
        /// </summary>
        [Fact]
        public void CommonInSqlKeepsDoubleQuotes()
        {
            // Each single quote is doubled, while the double quote and all other characters pass
            // through untouched.
            Assert.Equal("5\" 屏 ''A''", Soldetia.Common.Common.inSQL("5\" 屏 'A'"));
        }

        /// <summary>
        /// ChangeMoney：含字母或负号的金额设错误标志，不抛异常
        /// </summary>
        [Fact]
        public void ChangeMoneyFlagsTextThatIsNotDigits()
        {
            ChangeMoney money = new ChangeMoney();
            // The test treats IsRight being true after Run as the error flag. A letter and a
            // leading minus must both set it without Run throwing.
            money.Money = "12a";
            money.Run();
            Assert.True(money.IsRight);
            // The same instance is reused, and Run is called again on the new Money value.
            money.Money = "-12";
            money.Run();
            Assert.True(money.IsRight);
        }

        /// <summary>
        /// MapHelper：最后一个映射没有子映射时子映射个数为 0
        /// </summary>
        [Fact]
        public void MapHelperChildCountOfLastPointWithoutChildIsZero()
        {
            MapHelper map = new MapHelper();
            // A single point added with null as its last argument, which the test treats as having
            // no child mapping, must leave ChildCount at 0.
            map.AddPoint(System.Drawing.Point.Empty, new System.Drawing.Point(10, 0), 10, null);
            Assert.Equal(0, map.ChildCount);
        }

        #endregion

        #region 规则(输入校验、列表控件、本机信息、打印、字符串、配置、文件名)
        /// <summary>
        /// 表格单元格校验：空单元格得 false 而不抛异常，小数和金额与文本框一样校验
        /// </summary>
        [Fact]
        public void GridCellInputLimitChecksEmptyDecimalAndMoneyCells()
        {
            // A new cell has no Value. The check must return false for it instead of throwing.
            System.Windows.Forms.DataGridViewTextBoxCell cell = new System.Windows.Forms.DataGridViewTextBoxCell();
            Assert.False(Soldetia.Common.FormFunction.WinFormTextInputLimit.TextFileLimit(cell, 10, 2, Soldetia.Common.FormFunction.DataType.Integer));
            cell.Value = "12a";
            // A letter makes the text fail the Decimal check.
            Assert.False(Soldetia.Common.FormFunction.WinFormTextInputLimit.TextFileLimit(cell, 10, 2, Soldetia.Common.FormFunction.DataType.Decimal));
            cell.Value = "-1.5";
            // A negative amount fails the PositiveMoney check.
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
            // NeedBindControl maps each control to the value it should select, and
            // BindValueToControl applies the map.
            controls.NeedBindControl.Add(select, "2");
            controls.BindValueToControl();
            // Value 2 belongs to the second option, which is index 1.
            Assert.Equal(1, select.SelectedIndex);
            // The first option keeps its value, showing that binding selects an option rather than
            // rewriting one.
            Assert.Equal("1", select.Items[0].Value);
        }

        /// <summary>
        /// GetSystemInfo 按本进程指针宽度的 SYSTEM_INFO 写入，处理器个数读对
        /// </summary>
        [Fact]
        public void LocalHostInfoReadsSystemInfoInThePointerSizedLayout()
        {
            // SYSTEM_INFO contains pointer-sized fields, so its marshaled size is 48 bytes in a
            // 64-bit process and 36 in a 32-bit one.
            Assert.Equal(IntPtr.Size == 8 ? 48 : 36, System.Runtime.InteropServices.Marshal.SizeOf(typeof(LocalHostInfo.CPU_INFO)));
            // Every machine has at least one processor, so a count above zero shows the field was
            // read at the right offset.
            Assert.True(new LocalHostInfo().DwNumberOfProcessors > 0);
        }

        /// <summary>
        /// 数字字母判断不反；打印表格跳过隐藏列的数据、空单元格不抛异常
        /// </summary>
        [Fact]
        public void PublicFunctionChecksLettersAndPrintsGridsUnderTheirHeaders()
        {
            PublicFunction function = new PublicFunction();
            // Letters and digits alone pass, while a single space makes the check fail.
            Assert.True(function.IsNumberOrZiMu("abc123"));
            Assert.False(function.IsNumberOrZiMu("abc 123"));

            // AllowUserToAddRows is off so the grid holds only the one data row. It is turned on
            // later to add the empty placeholder row.
            System.Windows.Forms.DataGridView dgv = new System.Windows.Forms.DataGridView { AllowUserToAddRows = false };
            dgv.Columns.Add("a", "A");
            dgv.Columns.Add("b", "B");
            dgv.Columns[0].DataPropertyName = "a";
            dgv.Columns[1].DataPropertyName = "b";
            // Column b is hidden yet still listed in columns, so its value HIDDEN must not be
            // drawn.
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
                        // The bitmap was cleared to white, so any non-white pixel in this region
                        // means something was drawn in the second cell of the first row.
                        Assert.Equal(System.Drawing.Color.White.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
                    }
                }
                // 新行占位行的单元格为空
                dgv.AllowUserToAddRows = true;
                // With the placeholder row present, printing only has to finish without throwing
                // on its empty cells.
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
            // The string overloads reject a Latin-only string and accept an all-Chinese one.
            Assert.False(StringPlus.IsChineseChar("abc"));
            Assert.True(StringPlus.IsChineseChar("中文"));
            // A 15-character number passes isIdentity, while the 16-character one below fails.
            Assert.True(StringPlus.isIdentity("110105491231002"));
            Assert.False(StringPlus.isIdentity("1101054912310021"));
            // Digits mixed with letters do not count as a natural number.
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
            // The same key appears in an add element outside appSettings and comes first in
            // document order. A lookup not scoped to appSettings would find it instead.
            File.WriteAllText(file, "<configuration><other><add key=\"ConnectionPort\" value=\"x\" /></other><appSettings /></configuration>");
            AppSettings.SetValue(file, "ConnectionPort", "17500");
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(file);
            // The other section keeps its original value x.
            Assert.Equal("x", doc.SelectSingleNode("//other/add").Attributes["value"].Value);
            // The new key is added inside the previously empty appSettings element.
            Assert.Equal("17500", doc.SelectSingleNode("//appSettings/add[@key='ConnectionPort']").Attributes["value"].Value);

            string contacts = TempFile("OftenContactUsers.xml");
            // A comment and a note element without UserPID come before the users. RemoveElement
            // must pass over both to reach the matching user.
            File.WriteAllText(contacts, "<OftenContactUsers><!-- 常用联系人 --><note /><user UserPID=\"1001\" /><user UserPID=\"1002\" /></OftenContactUsers>");
            XmlHelper xml = new XmlHelper(contacts, "OftenContactUsers");
            xml.RemoveElement("user", "UserPID", "1002");
            xml.Save();
            // Reloading from disk confirms that Save wrote the removal.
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
            // A letter among digits is rejected (true), and a plain decimal is accepted (false).
            Assert.True(ControlValidate.IsMoney("12a5"));
            Assert.False(ControlValidate.IsMoney("12.5"));
            // As with StringPlus.isIdentity above, 15 characters are accepted and 16 rejected, but
            // the return values are inverted.
            Assert.False(ControlValidate.IsIdentity("110105491231002"));
            Assert.True(ControlValidate.IsIdentity("1101054912310021"));
        }

        /// <summary>
        /// 没有扩展名的文件名得空扩展名
        /// </summary>
        [Fact]
        public void FileUtilGivesNoExtensionForANameWithoutDot()
        {
            // A name without a dot yields an empty string, neither null nor the whole name.
            Assert.Equal("", FileUtil.FileExtend("README"));
        }
        #endregion
    }
}
