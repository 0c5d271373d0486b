/*
 * Hosts SmsSendClient on a shown form so its Load runs, points it at a local SMSServer or a closed
 * port, and drives its buttons and private handlers by reflection. Modal dialogs the control opens
 * are answered by a WinForms timer set up in OnDialog; the timer ticks only while a modal loop or
 * WaitFor pumps messages. Each test gives the control a fresh ini path through LASTCONTEXT. A
 * second client given the same path reads back the text the first one saved, so the tests stay
 * apart unless they share a path on purpose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Soldetia.SMSInterface;
using Soldetia.SMSSend;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// Soldetia.SMSSend：SmsSendClient经SMSContent发送短信，号码列表、定时和签名规则
    /// </summary>
    public class SmsTests
    {
        #region 辅助
        /// <summary>
        /// 读取控件的私有字段
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            // Only non-public instance fields; a wrong name gives a null FieldInfo and a
            // NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// 放在窗体中显示的SmsSendClient(触发Load)，lsms.ini指向临时目录
        /// </summary>
        private static SmsSendClient ShowClient(string lastContext, int port)
        {
            SmsSendClient client = new SmsSendClient();
            client.MemberCode = "1001";
            client.MemberName = "张三";
            client.SmsIP = "127.0.0.1";
            client.Port = port;
            client.Mobilephonenumber = "13800000001";
            client.ReceiverName = "李四";
            // LASTCONTEXT is set before the form is shown, so Load already uses the given ini
            // path.
            client.GetType().GetField("LASTCONTEXT", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(client, lastContext);
            Form form = new Form();
            form.Controls.Add(client);
            form.Show();
            // Runs the messages queued by Show before the test starts using the control.
            Application.DoEvents();
            return client;
        }

        private static string TempIni()
        {
            // The folder is new for each call and is not deleted afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "SoldetiaSmsTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "lsms.ini");
        }

        /// <summary>
        /// 下一个模态对话框出现时交给handle处理，返回其标题
        /// </summary>
        private static List<string> OnDialog(Action<Form> handle)
        {
            // Returned at once and filled later by the timer, so the caller checks it after the
            // dialog has come and gone.
            List<string> titles = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // The first modal form found is handled. The timer stops first, so each
                    // OnDialog call answers exactly one dialog.
                    if (!f.Modal) continue;
                    timer.Stop();
                    titles.Add(f.Text);
                    handle(f);
                    // Leaves the loop right away, because handle may close f and change OpenForms.
                    return;
                }
            };
            timer.Start();
            return titles;
        }

        private static void WaitFor(Func<bool> done)
        {
            // Gives up silently after 10 seconds; callers assert the outcome themselves.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static ListView List(SmsSendClient client)
        {
            return Get<ListView>(client, "lvNumberList");
        }
        #endregion

        [Fact]
        public void SendDeliversSignedTextToSmsServerAndKeepsLastText()
        {
            // Port 0 lets the system choose a free port, read back from ServerSocket.
            SMSServer server = new SMSServer { Host = "127.0.0.1", Port = 0 };
            server.Listen();
            int port = ((IPEndPoint)server.ServerSocket.LocalEndPoint).Port;
            string received = null;
            // Accepts one connection and reads one message; received stays null if nothing
            // arrives.
            Thread reader = new Thread(() =>
            {
                Socket accepted = server.ServerSocket.Accept();
                received = ((ISMSServer)server).CommonReceiveString(accepted);
                accepted.Close();
            });
            reader.Start();
            string ini = TempIni();
            SmsSendClient client = ShowClient(ini, port);
            Get<TextBox>(client, "txtSMSContext").Text = "明天开会";
            Get<TextBox>(client, "txtSign").Text = "王五";

            // 发送线程只经Invoke读写控件，打开跨线程检查也照常发送
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                Get<Button>(client, "btnSend").PerformClick();
                // btnContinue becoming enabled marks the end of the send.
                WaitFor(() => Get<Button>(client, "btnContinue").Enabled);
                reader.Join(5000);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }

            // Field 1 is the text with the signature appended in brackets. Fields 3 and 5 hold the
            // sender's name and code, and 7 the receiver's name. Field 10 is DateTime.MinValue,
            // which marks an immediate send.
            string[] fields = SMSContent.GetReceiveString(received);
            Assert.Equal("13800000001", fields[0]);
            Assert.Equal("明天开会[王五]", fields[1]);
            Assert.Equal("张三", fields[3]);
            Assert.Equal("1001", fields[5]);
            // 收信人姓名，即时发送
            Assert.Equal(new[] { "李四", "0", "0", "0001-01-01 00:00:00" }, new[] { fields[7], fields[8], fields[9], fields[10] });
            Assert.Equal("发送成功", List(client).Items[0].SubItems[4].Text);
            Assert.False(Get<Button>(client, "btnSend").Enabled);

            // Continue sets the row back to waiting and enables Send again.
            Get<Button>(client, "btnContinue").PerformClick();
            Assert.Equal("等待发送", List(client).Items[0].SubItems[4].Text);
            Assert.True(Get<Button>(client, "btnSend").Enabled);
            // A new client with the same ini shows the last text without its signature.
            Assert.Equal("明天开会", Get<TextBox>(ShowClient(ini, port), "txtSMSContext").Text);
            server.Close();
        }

        [Fact]
        public void SendToClosedServerMarksRowFailed()
        {
            // The port is taken and the listener stopped at once, so the connect finds nothing
            // listening.
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            SmsSendClient client = ShowClient(TempIni(), port);
            Get<TextBox>(client, "txtSMSContext").Text = "明天开会";

            Get<Button>(client, "btnSend").PerformClick();
            WaitFor(() => Get<Button>(client, "btnContinue").Enabled);

            Assert.Equal("发送失败", List(client).Items[0].SubItems[4].Text);
        }

        [Fact]
        public void DeleteRenumbersRowsSoARepeatedNumberSelectsItsNewRow()
        {
            SmsSendClient client = ShowClient(TempIni(), 1);
            // These rows come after the receiver row that ShowClient adds, giving rows 1 to 3.
            client.InsertToList("13800000002", "");
            client.InsertToList("13800000003", "");
            ListView list = List(client);
            list.Items[1].Selected = true;

            // Deleting row 2 renumbers the rest to 1 and 2, so 13800000003 is now row 2.
            Get<ToolStripButton>(client, "btnDelNumber").PerformClick();
            Assert.Equal(new[] { "1", "2" }, new[] { list.Items[0].Text, list.Items[1].Text });
            Assert.Equal("13800000003", list.Items[1].SubItems[1].Text);

            list.Items[0].Selected = true;
            OnDialog(f =>
            {
                Get<TextBox>(f, "txtNumber").Text = "13800000003";
                Get<Button>(f, "btnOK").PerformClick();
            });
            // Adding 13800000003 again adds no row and selects its existing, renumbered row.
            Get<ToolStripMenuItem>(client, "mIAddSimpleNumber").PerformClick();
            Assert.Equal(2, list.Items.Count);
            Assert.True(list.Items[1].Selected);
        }

        [Fact]
        public void DefinedTimeUnderMinSpanIsRefused()
        {
            SmsSendClient client = ShowClient(TempIni(), 1);
            client.InsertToList("13800000002", "");
            ListView list = List(client);
            Get<TextBox>(client, "txtSMSContext").Text = "明天开会";
            // 20 minutes ahead is under the minimum span the control accepts.
            DateTime soon = DateTime.Now.AddMinutes(20);
            OnDialog(f =>
            {
                Get<RadioButton>(f, "rbDefineTime").Checked = true;
                Get<DateTimePicker>(f, "dtpDefineTime").Value = soon;
                Get<Button>(f, "btnOK").PerformClick();
            });
            Rectangle row = list.Items[1].Bounds;
            typeof(SmsSendClient).GetMethod("lvNumberList_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(client, new object[] { list, new MouseEventArgs(MouseButtons.Left, 2, row.X + 5, row.Y + row.Height / 2, 0) });
            Assert.Equal(soon.ToString("yyyy-MM-dd HH:mm"), list.Items[1].SubItems[3].Text);
            // Row 1 is selected first, so selecting row 2 afterwards shows that the refusal moved
            // the selection.
            list.Items[0].Selected = true;

            // The refusal message box, titled 短信发送, is closed by the OnDialog timer.
            List<string> shown = OnDialog(f => f.Close());
            Get<Button>(client, "btnSend").PerformClick();
            WaitFor(() => false == Get<Button>(client, "btnSend").Enabled || shown.Count > 0);

            Assert.Equal(new[] { "短信发送" }, shown);
            Assert.True(list.Items[1].Selected);
            Assert.Equal("等待发送", list.Items[0].SubItems[4].Text);
            Assert.False(Get<Button>(client, "btnContinue").Enabled);
        }

        [Fact]
        public void EmptySignatureIsRefused()
        {
            SmsSendClient client = ShowClient(TempIni(), 1);
            Get<TextBox>(client, "txtSMSContext").Text = "明天开会";
            // A signature of only a space counts as empty.
            Get<TextBox>(client, "txtSign").Text = " ";

            List<string> shown = OnDialog(f => f.Close());
            Get<Button>(client, "btnSend").PerformClick();

            Assert.Equal(new[] { "短信发送" }, shown);
            Assert.Equal("等待发送", List(client).Items[0].SubItems[4].Text);
            Assert.True(Get<Button>(client, "btnSend").Enabled);
        }
    }
}
