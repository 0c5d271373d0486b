/*
 * Loads column display settings from an XML file into a DataTable. It serves one table's rows
 * ordered by Sort, and it can replace a table's rows and write the whole set back to the same
 * file.
 */
using System;
using System.Data;

namespace Soldetia.Common
{
    /// <summary>
    /// 表格属性类
    /// </summary>
    public class TableColumns
    {
        DataTable _columncollection;

        string _filename;

        public TableColumns(string fileName)
        {
            _filename =  fileName;

            _columncollection = new DataTable("TableColumnsSet");
            _columncollection.Columns.AddRange(new DataColumn[] { new DataColumn("TableName"), new DataColumn("ColumnName"), new DataColumn("HeaderName"), new DataColumn("IsShow"), new DataColumn("Sort", typeof(int)) });
            // The schema is added before reading so that Sort is held as an int and sorts
            // numerically, with 10 after 9 rather than before it.
            _columncollection.ReadXml(fileName);
        }

        
        public DataView GetTableColumnsSet(string tableName)
        {
            DataView view = new DataView(_columncollection);
            // Doubling apostrophes keeps names such as O'Brien valid inside the filter literal. A
            // null tableName yields TableName='', which matches only rows with an empty name.
            view.RowFilter = "TableName='" + (tableName == null ? null : tableName.Replace("'", "''")) + "'";
            view.Sort = "Sort ASC";
            return view;
        }


        public void UpdateTableColumnsSet(string tableName,DataRow[] newSet)
        {
            // Select() returns a separate array, so rows can be removed from the table while the
            // loop runs.
            foreach (DataRow row in _columncollection.Select())
            {
                if (row["TableName"].ToString() == tableName)
                {
                    _columncollection.Rows.Remove(row);
                }
            }
 

            foreach (DataRow newRow in newSet)
            {
                // Each new row must be detached from any other table, for example a row created
                // with NewRow on this table's schema; a row owned by another table makes Rows.Add
                // throw.
                _columncollection.Rows.Add(newRow);
            }

            // Rewrites the whole file with every table's settings, not only the updated table.
            _columncollection.WriteXml(_filename);

        }
    }
}
