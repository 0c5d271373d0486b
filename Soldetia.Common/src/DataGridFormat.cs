/*
 * Sets up Windows Forms grids. SetStyle gives a DataGrid a read-only table style of text columns,
 * and GetSearch finds the first DataTable row containing a text. The two BindDataToDataGridView
 * overloads rebuild a DataGridView's columns from a DataTable's columns and then bind it. Both
 * pair dataNames with columnNames_CH by index, showing the listed columns under their headers and
 * hiding the rest. The second overload also picks each shown column's class from type-name
 * strings, which GetColumnTypes can build for an eight-column layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Collections;

namespace Soldetia.Common
{
    public class DataGridFormat
    {
        /// <summary>
        /// HeaderNames sets the column count, so ColumnNames needs at least as many entries;
        /// ColumnNames[i] is the data column and HeaderNames[i] its caption.
        /// </summary>
        public static void SetStyle(string SourceName, DataGrid dataGrid, string[] ColumnNames, string[] HeaderNames)
        {
            int i;

            DataGridTableStyle tableStyle = new DataGridTableStyle();
            int count = HeaderNames.Length;
            DataGridColumnStyle[] TextColumn = new DataGridColumnStyle[count];
            // With no source name, binds an empty table whose columns are ColumnNames and uses
            // that table's name as the mapping name.
            if (SourceName == null)
            {
                DataTable emptyTable = new DataTable();
                foreach (string s in ColumnNames)
                {
                    emptyTable.Columns.Add(s);
                }
                SourceName = emptyTable.TableName;
                dataGrid.DataSource = emptyTable;
            }
            for (i = 0; i < count; i++)
            {
                TextColumn[i] = new DataGridTextBoxColumn();
                TextColumn[i].MappingName = ColumnNames[i];
                TextColumn[i].HeaderText = HeaderNames[i];
                // Only the second column gets a fixed width of 120; the rest keep the default.
                if (i == 1)
                {
                    TextColumn[i].Width = 120;
                }
            }

            tableStyle.GridColumnStyles.AddRange(TextColumn);

            // The style applies only when this matches the name of the grid's bound table or list.
            tableStyle.MappingName = SourceName;

            tableStyle.RowHeadersVisible = false;
            dataGrid.TableStyles.AddRange(new DataGridTableStyle[] { tableStyle });
            tableStyle.DataGrid = dataGrid;
            dataGrid.CaptionVisible = false;
            dataGrid.BackgroundColor = SystemColors.Window;
            dataGrid.ReadOnly = true;
        }

        /// <summary>
        /// 搜索目标列中值为searchText的记录
        /// </summary>
        /// <param name="dt">所搜索的表</param>
        /// <param name="searchText">搜索值</param>
        /// <returns>返回搜索所得行号</returns>
        public static int GetSearch(DataTable dt, string searchText)
        {
            Int32 nRow = 0; ;
            // Scans row by row, then column by column, so the earliest row with any cell whose
            // text contains searchText wins; an empty searchText matches the first cell. If
            // nothing matches, 0 is returned, the same as a match in row 0.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Rows[i][j].ToString().Contains(searchText))
                    {
                        nRow = i;
                        return nRow;
                    }
                }
            }
            return nRow;
        }

        /// <summary>
        /// 绑定DataGridView的Datasource到DataTable
        /// </summary>
        /// <param name="dataGridView">目标DataGridView</param>
        /// <param name="columnNames_CH">要显示的DataGridView列名数组，使用中文</param>
        /// <param name="dataNames">要显示的DataGridView数据表列名</param>
        /// <param name="datasource">数据源</param>
        public static void BindDataToDataGridView(DataGridView dataGridView, string[] columnNames_CH, string[] dataNames, DataTable datasource)
        {
            // Existing columns are cleared, and one text box column is built per datasource column
            // in the table's order, named with the grid's name plus "_" plus the column name.
            dataGridView.Columns.Clear();
            DataGridViewColumn[] DGVC;
            DGVC = new DataGridViewColumn[datasource.Columns.Count];
            for (int i = 0; i < datasource.Columns.Count; i++)
            {
                DataGridViewTextBoxColumn DGVTB = new DataGridViewTextBoxColumn();
                string dataName = datasource.Columns[i].ColumnName;
                DGVTB.Name = dataGridView.Name + "_" + dataName;
                DGVTB.DataPropertyName = dataName;
                bool HeaderFind = false;
                // j runs over columnNames_CH, so dataNames must be at least as long; the first
                // equal data name supplies the header.
                for (int j = 0; j < columnNames_CH.Length; j++)
                {
                    if (dataNames[j] == dataName)
                    {
                        DGVTB.HeaderText = columnNames_CH[j];
                        HeaderFind = true;
                        break;
                    }
                }
                // A column listed in dataNames shows its given header; any other is kept but
                // hidden and captioned with its own name, so a table with ID and Name where
                // dataNames is {"Name"} shows only Name.
                if (HeaderFind)
                {
                    DGVTB.Visible = true;
                }
                else
                {
                    DGVTB.HeaderText = dataName;
                    DGVTB.Visible = false;
                }

                DGVC[i] = DGVTB;
            }
            dataGridView.Columns.AddRange(DGVC);
            dataGridView.DataSource = datasource;
        }
        /// <summary>
        /// Maps the first eight dataNames to column type names for the second
        /// BindDataToDataGridView overload, in the order text, link, text, button, text, combo box,
        /// text, check box; it needs at least eight names, and a repeated name makes Hashtable.Add
        /// throw.
        /// </summary>
        private Hashtable GetColumnTypes(string[] dataNames)
        {
            Hashtable columnTypes = new Hashtable();
            columnTypes.Add(dataNames[0], "System.Windows.Forms.DataGridViewTextBoxColumn");
            columnTypes.Add(dataNames[1], "System.Windows.Forms.DataGridViewLinkColumn");
            columnTypes.Add(dataNames[2], "System.Windows.Forms.DataGridViewTextBoxColumn");
            columnTypes.Add(dataNames[3], "System.Windows.Forms.DataGridViewButtonColumn");
            columnTypes.Add(dataNames[4], "System.Windows.Forms.DataGridViewTextBoxColumn");
            columnTypes.Add(dataNames[5], "System.Windows.Forms.DataGridViewComboBoxColumn");
            columnTypes.Add(dataNames[6], "System.Windows.Forms.DataGridViewTextBoxColumn");
            columnTypes.Add(dataNames[7], "System.Windows.Forms.DataGridViewCheckBoxColumn");
            return columnTypes;
        }
        /// <summary>
        /// 绑定DataGridView的Datasource到DataTable
        /// </summary>
        /// <param name="dataGridView">目标DataGridView</param>
        /// <param name="columnNames_CH">要显示的DataGridView列名数组，使用中文</param>
        /// <param name="dataNames">要显示的DataGridView数据表列名</param>
        /// <param name="datasource">数据源</param>
        public static void BindDataToDataGridView(DataGridView dataGridView, string[] columnNames_CH, string[] dataNames, Hashtable ColumnTypes, DataTable datasource, DataGridViewAutoSizeColumnMode dataGridViewAutoSizeColumnMode)
        {
            // Works like the first overload, but each shown column's class comes from ColumnTypes,
            // and every column, hidden or not, gets the given auto-size mode.
            dataGridView.Columns.Clear();
            DataGridViewColumn[] DGVC;
            DGVC = new DataGridViewColumn[datasource.Columns.Count];

            for (int i = 0; i < datasource.Columns.Count; i++)
            {
                DataGridViewColumn dgc = new DataGridViewColumn();
                string dataName = datasource.Columns[i].ColumnName;
                bool HeaderFind = false;
                for (int j = 0; j < columnNames_CH.Length; j++)
                {
                    if (dataNames[j] == dataName)
                    {
                        // ColumnTypes must hold an entry for every matched name, since a missing
                        // key gives null and ToString then throws; the value is compared with full
                        // type names, and any other string falls back to a text box column.
                        if (ColumnTypes[dataNames[j]].ToString() == "System.Windows.Forms.DataGridViewCheckBoxColumn")
                        {
                            dgc = new DataGridViewCheckBoxColumn();
                        }
                        else if (ColumnTypes[dataNames[j]].ToString() == "System.Windows.Forms.DataGridViewLinkColumn")
                        {
                            dgc = new DataGridViewLinkColumn();
                        }
                        else if (ColumnTypes[dataNames[j]].ToString() == "System.Windows.Forms.DataGridViewComboBoxColumn")
                        {
                            dgc = new DataGridViewComboBoxColumn();
                        }
                        else if (ColumnTypes[dataNames[j]].ToString() == "System.Windows.Forms.DataGridViewButtonColumn")
                        {
                            dgc = new DataGridViewButtonColumn();
                        }

                        else
                        {
                            dgc = new DataGridViewTextBoxColumn();
                        }
                        dgc.HeaderText = columnNames_CH[j];
                        HeaderFind = true;
                        break;
                    }
                }

                dgc.Name = dataGridView.Name + "_" + dataName;
                dgc.DataPropertyName = dataName;
                if (HeaderFind)
                {
                    dgc.Visible = true;
                }
                else
                {
                    // An unmatched column is rebuilt as a hidden text box column, replacing the
                    // plain DataGridViewColumn made above, which has no cell template for the grid
                    // to use.
                    dgc = new DataGridViewTextBoxColumn();
                    dgc.Name = dataGridView.Name + "_" + dataName;
                    dgc.DataPropertyName = dataName;
                    dgc.HeaderText = dataName;
                    dgc.Visible = false;
                }
                dgc.AutoSizeMode = dataGridViewAutoSizeColumnMode;
                DGVC[i] = dgc;
            }
            dataGridView.Columns.AddRange(DGVC);
            dataGridView.DataSource = datasource;

        }
    }

}
