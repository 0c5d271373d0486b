/*
 * Extends RichTextBox so that controls can sit inside the text. Each inserted control becomes a
 * child of the box and takes one placeholder character, and two parallel lists keep the controls
 * and their character positions sorted. InsertControl adds the character and shifts later
 * positions; OnTextChanged compares old and new text to shift or drop controls after edits.
 * PlaceObjects moves every child to its character's screen point after scrolls, resizes and
 * changes. The box also reports the controls' Tags through IRichEditOle and draws a coloured
 * border after each paint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Soldetia.Calvitec.IM.RichTextBoxExt
{
    /// <summary>
    /// 消息框:按字体和颜色追加文字,在文字中插入控件(表情、图片)。
    /// 插入的控件是文本框的子控件,在文字中占一个全角空格(占位字符),显示在该字符处;
    /// 占位字符被删除时控件随之移除。GetRichEditOleInterface 按位置顺序列出这些控件。
    /// 只读的消息框里占位字符的字号随控件放大,行随之增高,其后的文字排在控件之后和之下
    /// (输入框不放大:mono 把紧接其后输入的文字也排成占位字符的字号)。
    /// </summary>
    public class RichTextBoxExt : RichTextBox, IRichEditOle
    {
        #region 字段

        /// <summary>
        /// 嵌入控件的占位字符
        /// </summary>
        private const char OBJECTCHAR = '\u3000';

        private Color _bordercolor = Color.Black;
        private RtfColor _higlightcolor = RtfColor.White;
        private RtfColor _textcolor = RtfColor.Black;

        /// <summary>
        /// 嵌入的控件和它们占位字符的位置,按位置排列
        /// </summary>
        private List<Control> _objects = new List<Control>();
        /// <summary>
        /// Kept in step with _objects: index i of both lists describes the same control, in
        /// ascending order of position.
        /// </summary>
        private List<int> _positions = new List<int>();

        /// <summary>
        /// 上次改变后的文字,用于算出改动的范围
        /// </summary>
        private string _lasttext = string.Empty;

        /// <summary>
        /// 正在插入占位字符(位置由 InsertControl 自己调整)
        /// </summary>
        private bool _inserting;

        #endregion

        /// <summary>
        /// mono 的 RichTextBox 把字号不一的行的首个字体记为"字距调整"字体,此后这种字体的行按行首起的整段文字量宽,
        /// 不计放大的占位字符,其后的文字和控件就排到了控件上;这里让它不作记录(Windows 没有这个字段)
        /// </summary>
        static RichTextBoxExt()
        {
            // Being a static constructor, this runs once before the first box is used. Reflection
            // reaches the private static field; where the type or field is absent, kerning stays
            // null and nothing changes.
            FieldInfo kerning = typeof(RichTextBox).Assembly.GetType("System.Windows.Forms.Line")?.GetField("kerning_fonts", BindingFlags.NonPublic | BindingFlags.Static);
            if (kerning != null)
                kerning.SetValue(null, new NoKerningFonts());
        }

        /// <summary>
        /// 不记录任何字体的表
        /// </summary>
        private class NoKerningFonts : Hashtable
        {
            /// <summary>
            /// Ignoring Add keeps the table empty, whatever the text layout tries to record in it.
            /// </summary>
            public override void Add(object key, object value)
            {
            }
        }

        public RichTextBoxExt()
        {
            // Scrolling moves the text but not the child controls, so they are repositioned on
            // every scroll.
            VScroll += (sender, e) => { PlaceObjects(); };
            HScroll += (sender, e) => { PlaceObjects(); };
        }

        #region 属性

        /// <summary>
        /// 边框颜色(BorderStyle.FixedSingle 时)
        /// </summary>
        public Color BorderColor
        {
            get { return _bordercolor; }
            set { _bordercolor = value; Invalidate(); }
        }

        /// <summary>
        /// 文字背景色(RTF 颜色)
        /// </summary>
        public RtfColor HiglightColor
        {
            get { return _higlightcolor; }
            set { _higlightcolor = value; }
        }

        /// <summary>
        /// 文字颜色(RTF 颜色)
        /// </summary>
        public RtfColor TextColor
        {
            get { return _textcolor; }
            set { _textcolor = value; }
        }

        #endregion

        #region 追加文字

        /// <summary>
        /// 以指定字体、文字颜色和背景色追加文字,并滚动到末尾
        /// </summary>
        public void AppendText(string text, Font font, Color foreColor, Color backColor)
        {
            AppendText(text, font, foreColor, backColor, false);
        }

        /// <summary>
        /// 以指定字体、文字颜色和背景色追加文字
        /// </summary>
        /// <param name="keepScroll">true 时不滚动到末尾(窗体最小化时)</param>
        public void AppendText(string text, Font font, Color foreColor, Color backColor, bool keepScroll)
        {
            // start is where the new run begins; selecting from there to the end restyles only the
            // appended text.
            int start = TextLength;
            AppendText(text);
            Select(start, TextLength - start);
            SelectionFont = font;
            SelectionColor = foreColor;
            SelectionBackColor = backColor;
            // start - 1 is the character just before the new run. If it is a placeholder, the
            // appended text may have taken over its font, so its enlarged size is restored; for
            // example, a placeholder at 10 with text appended at 11 is re-enlarged. On an empty
            // box this is -1 and does nothing.
            EnlargeObject(start - 1);
            // Collapsing the selection to the end puts the caret after the new text, which
            // ScrollToCaret then brings into view.
            Select(TextLength, 0);
            if (!keepScroll)
                ScrollToCaret();
        }

        #endregion

        #region 嵌入控件

        /// <summary>
        /// 在光标处插入控件
        /// </summary>
        public void InsertControl(Control control)
        {
            InsertControl(control, SelectionStart);
        }

        /// <summary>
        /// 在文字位置 charIndex 处插入控件(超出文字长度时插在末尾)
        /// </summary>
        public void InsertControl(Control control, int charIndex)
        {
            // SelectionStart is read back, so an index past the end becomes the end of the text.
            Select(charIndex, 0);
            int index = SelectionStart;
            // 加入后 AutoSize 的控件才有它的大小
            Controls.Add(control);
            // The flag makes OnTextChanged ignore the new character; the position bookkeeping is
            // done just below.
            _inserting = true;
            SelectedText = OBJECTCHAR.ToString();
            _inserting = false;
            // Positions at or after the insert point move one to the right, and k ends as the
            // number of controls before it, which keeps both lists sorted. Example: positions [2,
            // 7] with an insert at 5 become [2, 8], and the new control goes in at k = 1, giving
            // [2, 5, 8].
            int k = 0;
            for (int i = 0; i < _positions.Count; i++)
            {
                if (_positions[i] >= index)
                    _positions[i]++;
                else
                    k = i + 1;
            }
            _objects.Insert(k, control);
            _positions.Insert(k, index);
            // Recording the text here makes the next OnTextChanged comparison start from the text
            // with the new placeholder in it.
            _lasttext = Text;
            // index - 1 restores a placeholder just before the new one, which the insertion may
            // have shrunk; index enlarges the new placeholder itself.
            EnlargeObject(index - 1);
            EnlargeObject(index);
            // The caret is left just after the placeholder, so typing continues after the control.
            Select(index + 1, 0);
            PlaceObjects();
        }

        /// <summary>
        /// 只读的消息框里放大 index 处控件的占位字符:全角空格宽等于字号、行高大于字号,字号取控件的宽和高中较大者(像素)。
        /// 紧接行末占位字符插入的文字会被 mono 并入它前面的字,占位字符失去字号,插入后也由此重新放大
        /// </summary>
        private void EnlargeObject(int index)
        {
            // IndexOf finds the control whose placeholder is at index; any position without a
            // control, -1 included, changes nothing.
            int i = _positions.IndexOf(index);
            if (ReadOnly && i >= 0)
            {
                Select(index, 1);
                // The pixel font size is the larger of the control's width and height, so a 24×20
                // image gives a 24-pixel placeholder and a line tall enough for it. The selection
                // is left on the character; each caller reselects afterwards.
                SelectionFont = new Font(Font.FontFamily, Math.Max(_objects[i].Width, _objects[i].Height), GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// 嵌入对象列表
        /// </summary>
        public IRichEditOle GetRichEditOleInterface()
        {
            // The box serves as its own object list; no native OLE interface is queried.
            return this;
        }

        int IRichEditOle.GetObjectCount()
        {
            return _objects.Count;
        }

        void IRichEditOle.GetObject(int iob, REOBJECT lpreobject, GETOBJECTOPTIONS flags)
        {
            object tag = _objects[iob].Tag;
            // Only int Tags are passed through; any other Tag, null included, is reported as 0.
            lpreobject.dwUser = tag is int ? (int)tag : 0;
        }

        /// <summary>
        /// 把控件移到各自占位字符的位置
        /// </summary>
        private void PlaceObjects()
        {
            for (int i = 0; i < _objects.Count; i++)
            {
                // A control taken out of the box elsewhere stays in the lists but is not moved.
                // The character's client coordinates already reflect scrolling.
                if (_objects[i].Parent == this)
                    _objects[i].Location = GetPositionFromCharIndex(_positions[i]);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Skipped while InsertControl adds its own placeholder, and when there are no controls
            // to track.
            if (!_inserting && _objects.Count > 0)
            {
                // 新旧文字相同的开头和结尾之间是改动的范围:范围内的占位字符已被删除,其后的随之移动
                string text = Text;
                int max = Math.Min(text.Length, _lasttext.Length);
                int head = 0;
                while (head < max && text[head] == _lasttext[head])
                    head++;
                int tail = 0;
                while (tail < max - head && text[text.Length - 1 - tail] == _lasttext[_lasttext.Length - 1 - tail])
                    tail++;
                // Walking backwards lets RemoveAt run without shifting the indices still to visit.
                // A placeholder at or after the start of the old suffix moves by the change in
                // length. One inside the changed range was deleted or overwritten, so its control
                // leaves the box; one before head stays. In the example, the placeholder at 2 lies
                // in [2, 3) and is removed.
                for (int i = _objects.Count - 1; i >= 0; i--)
                {
                    if (_positions[i] >= _lasttext.Length - tail)
                    {
                        _positions[i] += text.Length - _lasttext.Length;
                    }
                    else if (_positions[i] >= head)
                    {
                        if (_objects[i].Parent == this)
                            Controls.Remove(_objects[i]);
                        _objects.RemoveAt(i);
                        _positions.RemoveAt(i);
                    }
                }
                _lasttext = text;
                PlaceObjects();
            }
            base.OnTextChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A resize can rewrap lines, so the controls are moved to their characters' new
            // positions.
            PlaceObjects();
        }

        #endregion

        protected override void WndProc(ref Message m)
        {
            // The base paint runs first, so the border drawn afterwards lies over the edge pixels
            // of the client area instead of being painted over.
            base.WndProc(ref m);
            // WM_PAINT 之后在客户区边缘画边框
            if (m.Msg == 0x000F && BorderStyle == BorderStyle.FixedSingle)
            {
                using (Graphics g = CreateGraphics())
                {
                    ControlPaint.DrawBorder(g, ClientRectangle, _bordercolor, ButtonBorderStyle.Solid);
                }
            }
        }
    }
}
