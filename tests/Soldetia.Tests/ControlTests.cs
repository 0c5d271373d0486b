/*
 * Checks the chat text box against its rich-edit OLE object list, which ReadDwUsers walks the way
 * the chat form does when sending images. One test places controls between characters and checks
 * object order, tags and the layout around their placeholder characters. Another deletes text and
 * clears the box to see objects and parent links go away, and a third checks the font, colour and
 * caret that AppendText leaves.
 */
using System.Drawing;
using System.Windows.Forms;
using Soldetia.Calvitec.IM.RichTextBoxExt;
using Xunit;

namespace Soldetia.Tests
{
    /// <summary>
    /// Soldetia.Calvitec.IM 消息框 RichTextBoxExt:按字体颜色追加文字,嵌入控件及其对象列表(frmChatForm.SendImage 按此读取)
    /// </summary>
    public class ControlTests
    {
        /// <summary>
        /// 读出对象列表中各对象的 dwUser,与 frmChatForm.SendImage 的读法相同
        /// </summary>
        private static string[] ReadDwUsers(RichTextBoxExt box)
        {
            // One REOBJECT is reused, and GetObject overwrites it for each index; index order is
            // text order.
            REOBJECT obj = new REOBJECT();
            IRichEditOle ole = box.GetRichEditOleInterface();
            string[] users = new string[ole.GetObjectCount()];
            for (int i = 0; i < users.Length; i++)
            {
                ole.GetObject(i, obj, GETOBJECTOPTIONS.REO_GETOBJ_ALL_INTERFACES);
                users[i] = obj.dwUser.ToString();
            }
            return users;
        }

        [Fact]
        public void OleObjectsAreTheInsertedControlsInTextOrderWithTheirTagAsDwUser()
        {
            // 只读的消息框,在显示的窗口中(有句柄时才排版)
            RichTextBoxExt box = new RichTextBoxExt { ReadOnly = true };
            Form form = new Form();
            form.Controls.Add(box);
            form.Show();
            box.Text = "abc";
            PictureBox face = new PictureBox { Size = new Size(24, 24) };
            MyPictureBox picture = new MyPictureBox { Size = new Size(40, 30), Tag = 123456 };
            // With the caret after abc, the face goes in with no tag; the picture goes in with 1
            // and tag 123456 and lands at index 1. The text becomes a, picture, b, c, face,
            // newline, d, which is 7 characters, and the objects read back as the picture's 123456
            // followed by the face's 0.
            box.Select(3, 0);
            box.InsertControl(face);
            box.AppendText("\nd", box.Font, Color.Black, Color.White);
            box.InsertControl(picture, 1);

            Assert.Equal(new[] { "123456", "0" }, ReadDwUsers(box));
            Assert.Same(box, picture.Parent);
            Assert.Equal(7, box.TextLength);
            // 占位字符给控件留出地方：其后的文字在控件右边(行末的表情其后追加文字后也是)，下一行在控件下面
            Assert.True(box.GetPositionFromCharIndex(2).X >= picture.Right);
            Assert.True(box.GetPositionFromCharIndex(5).X >= face.Right);
            Assert.True(box.GetPositionFromCharIndex(6).Y >= picture.Bottom);
            form.Dispose();
        }

        [Fact]
        public void DeletingAnObjectsCharacterRemovesTheObjectAndClearRemovesAll()
        {
            RichTextBoxExt box = new RichTextBoxExt();
            box.Text = "ab";
            MyPictureBox first = new MyPictureBox { Size = new Size(20, 20), Tag = 1 };
            MyPictureBox second = new MyPictureBox { Size = new Size(20, 20), Tag = 2 };
            box.InsertControl(first, 1);
            box.InsertControl(second, 10);

            // Characters 0 and 1 are a and first's placeholder, so replacing them removes first's
            // object and detaches it; second, inserted past the end, survives.
            box.Select(0, 2);
            box.SelectedText = "xyz";
            Assert.Equal(new[] { "2" }, ReadDwUsers(box));
            Assert.Null(first.Parent);

            box.Clear();
            Assert.Empty(ReadDwUsers(box));
            Assert.Null(second.Parent);
        }

        [Fact]
        public void AppendTextGivesTheTextItsFontAndColourAndLeavesTheCaretAtTheEnd()
        {
            RichTextBoxExt box = new RichTextBoxExt();
            box.AppendText("head\n", new Font("宋体", 9), Color.Green, Color.White);
            Font font = new Font(FontFamily.GenericSerif, 14, FontStyle.Bold);
            box.AppendText("body", font, Color.Blue, Color.White);

            Assert.Equal(box.TextLength, box.SelectionStart);
            box.Select(5, 4);
            // Colours are compared as ARGB because Color equality also compares whether a colour
            // is named; body starts at index 5, after head and its newline.
            Assert.Equal(Color.Blue.ToArgb(), box.SelectionColor.ToArgb());
            Assert.Equal(14f, box.SelectionFont.Size);
            Assert.True(box.SelectionFont.Bold);
            box.Select(0, 4);
            Assert.Equal(Color.Green.ToArgb(), box.SelectionColor.ToArgb());
        }
    }
}
