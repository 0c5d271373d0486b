/*
 * Describes one display column of a table: the table and column it belongs to, the header text,
 * whether it is shown, and its Sort position. The property names match the column names that
 * TableColumns defines for its DataTable.
 */
namespace Soldetia.Common
{
    /// <summary>
    /// 表格列属性
    /// </summary>
    public class TableColumnProperty
    {
        private string _tablename;
        private string _columnname;
        private string _headername;
        private bool _isshow;
        private int _sort;

        public string TableName
        {
            get { return _tablename; }
            set { _tablename = value; }
        }

        public string ColumnName
        {
            get { return _columnname; }
            set { _columnname = value; }
        }

        public string HeaderName
        {
            get { return _headername; }
            set { _headername = value; }
        }

        public bool IsShow
        {
            get { return _isshow; }
            set { _isshow = value; }
        }

        public int Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        public TableColumnProperty()
        {
        }
    }
}
