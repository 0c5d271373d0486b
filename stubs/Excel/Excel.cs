// Stand-in for the Excel interop types (namespace Excel) used by Soldetia.CommonEx.DataToExcel.
// Excel is a host program that is not here: this keeps the cell values it is given and on SaveAs
// writes the used cells as plain tab-separated text (one line per row, UTF-8), so an export can be read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Excel
{
    /// <summary>
    /// 保存时的访问方式 (替身只认 xlNoChange)
    /// </summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    /// <summary>
    /// 保存的文件格式 (替身写出的都是同样的文本)
    /// </summary>
    public enum XlFileFormat
    {
        xlUnicodeText = 42
    }

    /// <summary>
    /// Excel 应用程序
    /// </summary>
    public class Application
    {
        private Workbooks _workbooks = new Workbooks();

        /// <summary>
        /// 工作簿集合
        /// </summary>
        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        /// <summary>
        /// 退出
        /// </summary>
        public void Quit()
        {
        }
    }

    /// <summary>
    /// Excel 应用程序类
    /// </summary>
    public class ApplicationClass : Application
    {
    }

    /// <summary>
    /// 工作簿集合
    /// </summary>
    public class Workbooks
    {
        /// <summary>
        /// 新建一个工作簿
        /// </summary>
        public _Workbook Add(object template)
        {
            return new _Workbook();
        }
    }

    /// <summary>
    /// 工作簿
    /// </summary>
    public class _Workbook
    {
        private Sheets _sheets = new Sheets();

        /// <summary>
        /// 工作表集合
        /// </summary>
        public Sheets Worksheets
        {
            get { return _sheets; }
        }

        /// <summary>
        /// 把第一张工作表的已用单元格写成制表符分隔的文本
        /// </summary>
        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword, object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            _Worksheet ws = (_Worksheet)_sheets.get_Item(1);
            int maxRow = 0;
            int maxCol = 0;
            foreach (KeyValuePair<long, string> cell in ws.Values)
            {
                maxRow = Math.Max(maxRow, (int)(cell.Key >> 32));
                maxCol = Math.Max(maxCol, (int)(cell.Key & 0xFFFFFFFF));
            }
            StringBuilder sb = new StringBuilder();
            for (int r = 1; r <= maxRow; r++)
            {
                for (int c = 1; c <= maxCol; c++)
                {
                    if (c > 1)
                    {
                        sb.Append('\t');
                    }
                    string v;
                    if (ws.Values.TryGetValue(_Worksheet.Key(r, c), out v))
                    {
                        sb.Append(v);
                    }
                }
                sb.Append(Environment.NewLine);
            }
            File.WriteAllText(filename.ToString(), sb.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    /// <summary>
    /// 工作表集合
    /// </summary>
    public class Sheets
    {
        private List<_Worksheet> _items = new List<_Worksheet>();

        /// <summary>
        /// 取第 index 张工作表 (从 1 起, 按需新建)
        /// </summary>
        public object get_Item(object index)
        {
            int i = Convert.ToInt32(index);
            while (_items.Count < i)
            {
                _items.Add(new _Worksheet());
            }
            return _items[i - 1];
        }
    }

    /// <summary>
    /// 工作表: 保存单元格的值
    /// </summary>
    public class _Worksheet
    {
        private Dictionary<long, string> _values = new Dictionary<long, string>();

        /// <summary>
        /// 单元格的值, 键为 (行 &lt;&lt; 32) | 列
        /// </summary>
        internal Dictionary<long, string> Values
        {
            get { return _values; }
        }

        internal static long Key(int row, int col)
        {
            return ((long)row << 32) | (uint)col;
        }

        /// <summary>
        /// 全部单元格
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        /// <summary>
        /// 由两个角 (Range 或 "A2" 式地址) 定出的区域
        /// </summary>
        public Range get_Range(object cell1, object cell2)
        {
            Range a = ToRange(cell1);
            Range b = cell2 == null || cell2 == Type.Missing ? a : ToRange(cell2);
            return new Range(this, a.Row, a.Column, b.Row - a.Row + 1, b.Column - a.Column + 1);
        }

        private Range ToRange(object cell)
        {
            Range r = cell as Range;
            if (r != null)
            {
                return r;
            }
            string s = cell.ToString().ToUpper();
            int col = 0;
            int i = 0;
            while (i < s.Length && char.IsLetter(s[i]))
            {
                col = col * 26 + (s[i] - 'A' + 1);
                i++;
            }
            return new Range(this, int.Parse(s.Substring(i)), col, 1, 1);
        }
    }

    /// <summary>
    /// 单元格区域
    /// </summary>
    public class Range
    {
        private _Worksheet _sheet;
        private Font _font = new Font();

        internal Range(_Worksheet sheet, int row, int column, int rows, int columns)
        {
            _sheet = sheet;
            Row = row;
            Column = column;
            Rows = rows;
            Columns = columns;
        }

        internal int Row { get; private set; }
        internal int Column { get; private set; }
        internal int Rows { get; private set; }
        internal int Columns { get; private set; }

        /// <summary>
        /// 区域内的一个单元格 (从 1 起)
        /// </summary>
        public object this[object rowIndex, object columnIndex]
        {
            get { return new Range(_sheet, Row + Convert.ToInt32(rowIndex) - 1, Column + Convert.ToInt32(columnIndex) - 1, 1, 1); }
        }

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return _font; }
        }

        /// <summary>
        /// 同一左上角, 改为 rows 行 columns 列
        /// </summary>
        public Range get_Resize(object rows, object columns)
        {
            return new Range(_sheet, Row, Column, Convert.ToInt32(rows), Convert.ToInt32(columns));
        }

        /// <summary>
        /// 设值: 二维数组逐格写入区域, 单个值写入每一格; null 留空
        /// </summary>
        public void set_Value(object rangeValueDataType, object value)
        {
            Array a = value as Array;
            for (int r = 0; r < Rows; r++)
            {
                for (int c = 0; c < Columns; c++)
                {
                    object v = a == null ? value : (r < a.GetLength(0) && c < a.GetLength(1) ? a.GetValue(r, c) : null);
                    long key = _Worksheet.Key(Row + r, Column + c);
                    if (v == null)
                    {
                        _sheet.Values.Remove(key);
                    }
                    else
                    {
                        _sheet.Values[key] = v.ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 字体
    /// </summary>
    public class Font
    {
        /// <summary>
        /// 粗体
        /// </summary>
        public object Bold { get; set; }
    }
}
