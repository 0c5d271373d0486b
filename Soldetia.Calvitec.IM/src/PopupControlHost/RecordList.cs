/*
 * Shows one contact's chat history, read from an XML record file, in a read-only message box. On
 * load, every User node of the RecordList document whose UserPID matches the contact is rendered
 * in file order. Each record becomes a coloured header line and then its message in the stored
 * font and colour. Face tokens in the text and picture attachments are inserted as image controls
 * through the box's InsertControl, with an error image when a file is missing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Soldetia.Common;
using Soldetia.Calvitec.IM.Properties;

namespace Soldetia.Calvitec.IM.PopupControlHost
{
    /// <summary>
    /// 与某一联系人的单聊记录(读取 MessageLocalOperation 写的记录文件)
    /// </summary>
    public partial class RecordList : UserControl
    {
        private string _recordfile;
        private string _pid;

        /// <summary>
        /// 构造聊天记录列表
        /// </summary>
        /// <param name="recordFile">单聊记录文件</param>
        /// <param name="pid">联系人帐号</param>
        public RecordList(string recordFile, string pid)
        {
            InitializeComponent();
            _recordfile = recordFile;
            _pid = pid;
        }

        /// <summary>
        /// 加载时按文件顺序显示该联系人的记录
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            XmlHelper xml = new XmlHelper(_recordfile, "RecordList");
            foreach (XmlNode node in xml.GetNodeList("User"))
            {
                // Every User node must carry a UserPID attribute; records of other contacts in the
                // same file are skipped.
                if (node.Attributes["UserPID"].Value == _pid)
                    AppendRecord(node);
            }
            xml.Dispose();
        }

        /// <summary>
        /// 显示一条记录：发送人、时间，然后是带表情的文字、图片或文件
        /// </summary>
        private void AppendRecord(XmlNode node)
        {
            string header;
            Color headerColor;
            // Direction "0" marks a message sent by the logged-in user, shown in green under the
            // current login's PID and name; any other value is a received message, shown in blue
            // under the PID and name stored in the record.
            if (node.Attributes["Direction"].Value == "0")
            {
                header = LoginHelper.UserPid + "(" + LoginHelper.UserName + ") ";
                headerColor = Color.Green;
            }
            else
            {
                header = node.Attributes["UserPID"].Value + "(" + node.Attributes["UserName"].Value + ") ";
                headerColor = Color.Blue;
            }
            this.txtRecord.AppendText(header + node.Attributes["Time"].Value + "\n", new Font("宋体", 9), headerColor, Color.White);

            // Font and colour come from attributes saved with the record; bool.Parse, float.Parse
            // and int.Parse need each of them present and in parseable form.
            Font font = FontHelper.GetFont(node.Attributes["FontFamilyName"].Value, bool.Parse(node.Attributes["Italic"].Value),
                bool.Parse(node.Attributes["Bold"].Value), bool.Parse(node.Attributes["Underline"].Value),
                bool.Parse(node.Attributes["Strikeout"].Value), float.Parse(node.Attributes["FontSize"].Value));
            Color color = new ColorHelper().RGB(int.Parse(node.Attributes["FontColor"].Value));
            // The two leading spaces indent the message under its header line.
            string message = "  " + node.InnerText;
            string type = node.Attributes["Type"].Value;
            string filePath = node.Attributes["FilePath"].Value;

            // Each pass appends the text before the first <face?name> token, inserts that face
            // image from the Face folder under the application path, and continues after the '>'.
            // Example: "  hi<face?1.gif>ok" appends "  hi", inserts Face/1.gif and leaves "ok" for
            // the final append.
            while (message.IndexOf("<face?") >= 0)
            {
                int start = message.IndexOf("<face?");
                int end = message.IndexOf('>', start);
                this.txtRecord.AppendText(message.Substring(0, start), font, color, Color.White);
                InsertImage(Path.Combine(Path.Combine(FilePlus.ApplicationPath(), "Face"), message.Substring(start + 6, end - start - 6)));
                message = message.Substring(end + 1);
            }
            // Type "1" is a file transfer, shown only as its file name added to the text. Type "2"
            // lists pictures in FilePath separated by '*'; they are inserted after the face
            // segments but before the remaining text. For "a.png**b.png" two images are inserted
            // and the empty piece is skipped.
            if (type == "1")
            {
                message += "[文件：" + Path.GetFileName(filePath) + "]";
            }
            else if (type == "2")
            {
                foreach (string picture in filePath.Split('*'))
                {
                    if (picture.Length == 0)
                        continue;
                    // A stored path that no longer exists is retried as a bare name under the
                    // user's UserPhoto folder.
                    InsertImage(File.Exists(picture) ? picture : Path.Combine(Path.Combine(LoginHelper.UserPath, "UserPhoto"), picture));
                }
            }
            this.txtRecord.AppendText(message + "\n", font, color, Color.White);
        }

        /// <summary>
        /// 插入图片，文件不存在时插入错误图片
        /// </summary>
        private void InsertImage(string path)
        {
            // AutoSize makes the box take the image's size, which the read-only message box uses
            // to enlarge the placeholder character; matching the back colour hides the box's edges
            // against the text.
            PictureBox picture = new PictureBox();
            picture.SizeMode = PictureBoxSizeMode.AutoSize;
            picture.BackColor = this.txtRecord.BackColor;
            picture.Image = File.Exists(path) ? Image.FromFile(path) : Resources.ImageError;
            this.txtRecord.InsertControl(picture);
        }
    }
}
