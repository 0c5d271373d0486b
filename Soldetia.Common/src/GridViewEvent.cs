/*
 * Static helpers for an ASP.NET GridView: add bound columns from a Hashtable of field names to
 * header texts, sort a DataTable through its default view and rebind, empty the first row's cells,
 * and turn off automatic columns.
 */
namespace Soldetia.Common
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Web.UI.WebControls;

    public class GridViewEvent
    {
        /// <summary>
        /// Appends one BoundField per entry, with the key as data field and sort expression and the
        /// value as header text. Hashtable order is unspecified, so column order may differ from
        /// insertion order, and calling twice adds the columns again.
        /// </summary>
        public static void GridViewBind(GridView gdv, Hashtable dtblDataSource, string strDataKey)
        {
            foreach (DictionaryEntry entry in dtblDataSource)
            {
                BoundField field = new BoundField();
                field.DataField = entry.Key.ToString();
                field.HeaderText = entry.Value.ToString();
                field.SortExpression = entry.Key.ToString();
                gdv.Columns.Add(field);
            }
        }

        /// <summary>
        /// sort uses DataView.Sort syntax, such as "Name DESC, Id"; setting it on DefaultView
        /// changes the table's single default view for every other user of it.
        /// </summary>
        public static void GridViewSort(GridView GridView, DataTable table, string sort)
        {
            DataView defaultView = table.DefaultView;
            defaultView.Sort = sort;
            GridView.DataSource = defaultView;
            BindDataGrid(GridView);
        }

        /// <summary>
        /// Needs at least one row; it removes the first row's cells but keeps the row itself.
        /// </summary>
        public static void GridViewState(GridView gdv)
        {
            gdv.Rows[0].Cells.Clear();
        }

        /// <summary>
        /// Turns off automatic columns, so only explicitly added columns, such as those from
        /// GridViewBind, are shown.
        /// </summary>
        public static void GetGridViewStatu(GridView gdv)
        {
            gdv.AutoGenerateColumns = false;
        }

        private static void GetData(GridView gdv, Hashtable dtblDataSource)
        {
            gdv.DataSource = dtblDataSource;
        }

        public static void BindDataGrid(GridView gdv)
        {
            gdv.DataBind();
        }

        private static void NewMethod(GridView gdv, string strDataKey)
        {
            if (strDataKey.ToString() != "")
            {
                List<string> list = new List<string>();
                list.Add(strDataKey);
                gdv.DataKeyNames = list.ToArray();
            }
        }
    }
}
