/*
 * Asks the user for a file name, then copies the header texts and cell values of a DataGridView's
 * visible columns into a new Excel workbook through COM automation and saves it under that name.
 * The grid is first read into string arrays, so each block reaches the sheet in one Value
 * assignment: the headers go to row 1 in bold, and the data starts at row 2. The COM objects are
 * opened in the order application, workbooks, workbook, sheets, worksheet. The finally block
 * closes the workbook before it quits Excel.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Excel;

namespace Soldetia.CommonEx
{
    public class DataToExcel
    {
        /// <summary>
        /// 把DataGridView中的数据导入EXCEL
        /// </summary>
        public void ExportExcel(DataGridView dgv)
        {
            string filePath = @"C:\";
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Excel Files(*.xls)|*.xls|Text Files(*.txt)|*.txt";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.CreatePrompt = true;
            saveFileDialog1.Title = "保存为Excel文件";
            // Cancelling the dialog returns before Excel is started, so there is nothing to close.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            filePath = saveFileDialog1.FileName;
            saveFileDialog1 = null;

            // Both arrays are sized from the full column count, while hidden columns are skipped
            // as they are filled. With 5 columns of which 2 are hidden, the last 2 slots of each
            // array row stay null and are written as empty cells.
            int columnI = dgv.Columns.Count;
            int rowI = dgv.Rows.Count;
            string[,] datavalue;

            Excel.Application excel = null;
            Excel.Workbooks wbs = null;
            Excel._Workbook wb = null;
            Excel.Sheets wss = null;
            Excel._Worksheet ws = null;
            Excel.Range range = null;
            Excel.Font font = null;
            // Missing.Value is passed for every optional COM parameter that is left at Excel's
            // default.
            object oMissiong = System.Reflection.Missing.Value;
            try
            {
                // Each call starts its own Excel instance, since the class keeps no fields between
                // calls.
                excel = new Excel.ApplicationClass();
                wbs = excel.Workbooks;
                wb = wbs.Add(oMissiong);
                wss = wb.Worksheets;
                ws = (Excel._Worksheet)wss.get_Item(1);
                datavalue = null;
                datavalue = new string[1, columnI];
                // cols packs the visible columns to the left, so sheet columns follow the visible
                // order, not the grid index.
                int cols = 0;
                // 读取列名
                for (int i = 0; i < dgv.ColumnCount; i++)
                {
                    if (dgv.Columns[i].Visible)
                    {
                        datavalue[0, cols] = dgv.Columns[i].HeaderText;
                        cols++;
                    }
                }
                
                // Row 1, from column 1 to column columnI, has the same shape as the one-row header
                // array.
                range = ws.get_Range(ws.Cells[1, 1], ws.Cells[1, columnI]);
                range.set_Value(oMissiong, datavalue);
                font = range.Font;
                font.Bold = true;
                datavalue = null;
                datavalue = new string[rowI, columnI];
                //读取数据
                for (int r = 0; r < dgv.RowCount; r++)
                {
                    cols = 0;
                    for (int i = 0; i < dgv.ColumnCount; i++)
                    {
                        if (dgv.Columns[i].Visible)
                        {
                            // Null cells stay null so Excel leaves them blank, and other values
                            // are stored as their ToString text.
                            datavalue[r, cols] = dgv[i, r].Value == null ? null : dgv[i, r].Value.ToString();
                            cols++;
                        }
                    }
                }
                //从第2行开始写
                // A grid without rows writes the header only, since a block of 0 rows cannot be
                // made.
                if (rowI > 0)
                {
                    range = ws.get_Range("A2", oMissiong);
                    // Resizing from A2 gives a block of rowI by columnI cells. For example, 3 rows
                    // and 4 columns fill A2:D4, which matches the array's shape.
                    range = range.get_Resize(rowI, columnI);
                    range.set_Value(oMissiong, datavalue);
                }

                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                //保存
                // A .txt name, as the dialog's text type gives, is saved as tab-separated Unicode
                // text; any other name as a workbook.
                wb.SaveAs(filePath, filePath.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? (object)Excel.XlFileFormat.xlUnicodeText : oMissiong, oMissiong, oMissiong, oMissiong, oMissiong, Excel.XlSaveAsAccessMode.xlNoChange, oMissiong, oMissiong, oMissiong, oMissiong, oMissiong);
            }
            catch (Exception e)
            {
                // Any failure in dialog follow-up, COM calls or file deletion is only reported.
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closing without saving again is fine because SaveAs has already written the
                // file; on a failure the workbook is dropped. Excel is quit on either path.
                if (wb != null)
                {
                    wb.Close(false, oMissiong, oMissiong);
                }
                if (excel != null)
                {
                    excel.Quit();
                }
                wb = null;
                excel = null;
            }
        }
    }
}
