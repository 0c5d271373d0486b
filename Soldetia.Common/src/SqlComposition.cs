/*
 * Builds SQL statement text by concatenation: SELECT with an optional column list, WHERE and ORDER
 * BY, a SELECT that inner-joins a list of tables on one shared column, and UPDATE, DELETE and
 * INSERT. The SELECT overloads all end in the five-argument SelectSql, passing null for the parts
 * they omit. Table names, column names and WHERE text are inserted verbatim. Only UPDATE and
 * INSERT values are quoted, with single quotes doubled. Methods return null when a required part
 * is null or empty, and callers must handle that.
 */
using System;
using System.Collections;
using System.Text;

namespace Soldetia.Common
{
	public sealed class SqlComposition
	{
        /// <summary>
        /// 生成Select语句
        /// </summary>
        /// <param name="fieldName">出力项目名称</param>
        /// <param name="tableName">表名称</param>
        /// <param name="strWhere">检索条件</param>
        /// <param name="orderField">排序项目名称</param>
        /// <param name="ot">排序种类</param>
        /// <returns></returns>
        public string SelectSql(string fieldName, string tableName, string strWhere, string orderField, OrderType ot)
        {
            // Null or empty table name gives null, not a statement.
            if (null == tableName || "" == tableName)
            {
                return null;
            }
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ");
            // Null or empty fieldName selects every column.
            if (null == fieldName || "" == fieldName)
            {
                strSql.Append(" * ");
            }
            else
            {
                strSql.Append(fieldName);
            }
            strSql.Append(" FROM ");
            strSql.Append(tableName);
            if (null != strWhere && "" != strWhere)
            {
                strSql.Append(" WHERE ");
                strSql.Append(strWhere);
            }
            if (null != orderField && "" != orderField)
            {
                strSql.Append(" ORDER BY ");
                strSql.Append(orderField);
                // Only OrderType.ASC yields ASC; any other value yields DESC. Example:
                // ("a,b","T","x=1","a",ASC) gives " SELECT a,b FROM T WHERE x=1 ORDER BY a ASC ".
                switch (ot)
                {
                    case OrderType.ASC:
                        strSql.Append(" ASC ");
                        break;
                    default:
                        strSql.Append(" DESC ");
                        break;
                }
            }

            return strSql.ToString();
        }

        /// <summary>
        /// 生成根据一定检索条件排序后的SQL
        /// </summary>
        /// <param name="fieldName">出力项目名称</param>
        /// <param name="tableName">表名称</param>
        /// <param name="strWhere">检索条件</param>
        /// <param name="orderField">排序项目名称</param>
        /// <returns>SQL</returns>
        public string SelectSql(string fieldName, string tableName, string strWhere, string orderField)
        {
            // Omitting the order type sorts descending.
            return this.SelectSql(fieldName, tableName, strWhere, orderField, OrderType.DESC);
        }

        /// <summary>
        /// 生成排序SQL
        /// </summary>
        /// <param name="fieldName">出力项目名称</param>
        /// <param name="tableName">表名称</param>
        /// <param name="ot">排序种类</param>
        /// <param name="orderField">排序项目名称</param>
        /// <returns>SQL</returns>
        public string SelectSql(string fieldName, string tableName, OrderType ot, string orderField)
        {
            // The parameter order (OrderType before orderField) is what separates this overload
            // from the (string, string, string, OrderType) one.
            return this.SelectSql(fieldName, tableName, null, orderField, ot);
        }

        /// <summary>
        /// 生成全项目出力，条件检索，排序SQL
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="strWhere">检索条件</param>
        /// <param name="orderField">排序项目名称</param>
        /// <returns>SQL</returns>        
        public string SelectSql(string tableName, string strWhere, string orderField, OrderType ot)
        {
            return this.SelectSql(null, tableName, strWhere, orderField, ot);
        }

        /// <summary>
        /// 生成全项目出力，条件检索，不排序SQL
        /// </summary>
        /// <param name="fieldName">出力项目名称</param>
        /// <param name="tableName">表名称</param>
        /// <param name="strWhere">检索条件</param>
        /// <returns>SQL</returns>
        public string SelectSql(string fieldName, string tableName, string strWhere)
        {
            // Passes orderField as null, so no ORDER BY is emitted.
            return this.SelectSql(fieldName, tableName, strWhere, null);
        }


        /// <summary>
        /// 生成全项目出力，不排序，不条件检索SQL
        /// </summary>
        /// <param name="fieldName">出力项目名称</param>
        /// <param name="tableName">表名称</param>
        /// <returns>SQL</returns>
        public string SelectSql(string fieldName, string tableName)
        {
            return this.SelectSql(fieldName, tableName, null);
        }

        /// <summary>
        /// 查询所有项目，所有数据
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <returns>SQL</returns>
        public string SelectSql(string tableName)
        {
            return this.SelectSql(null, tableName);
        }


        /// <summary>
        /// The first table gives the base SELECT. Each later table adds an inner join on
        /// al[0].fieldName = al[i].fieldName. Example: al={"A","B"}, fieldName "ID",
        /// searchFieldName "Name", searchTableName "A" gives " SELECT A.Name FROM A inner join B on
        /// A.ID=B.ID". An empty list yields only the WHERE part, or an empty string.
        /// </summary>
        public string SelectSql(ArrayList al, string fieldName, string searchFieldName, string searchTableName, string strWhere)
        {
            StringBuilder sbSQL = new StringBuilder();

            for (int i = 0; i < al.Count; i++)
            {
                if (0 == i)
                {
                    // Without searchFieldName all columns are selected. Without searchTableName
                    // the column is not qualified by table.
                    if (null != searchFieldName && "" != searchFieldName)
                    {
                        if (null != searchTableName && "" != searchTableName)
                        {
                            sbSQL.Append(this.SelectSql(searchTableName + "." + searchFieldName, al[0].ToString()));                            
                        }
                        else
                        {
                            sbSQL.Append(this.SelectSql(searchFieldName, al[0].ToString()));
                        }                        
                    }
                    else
                    {
                        sbSQL.Append(this.SelectSql(al[0].ToString()));
                    }
                    
                }
                else
                {
                    sbSQL.Append(" inner join ");
                    sbSQL.Append(al[i]);
                    sbSQL.Append(" on ");
                    sbSQL.Append(al[0] + "." + fieldName);
                    sbSQL.Append("=");
                    sbSQL.Append(al[i] + "." + fieldName);                    
                }

            }
            if (null != strWhere && "" != strWhere)
            {
                sbSQL.Append(" WHERE ");
                sbSQL.Append(strWhere);
            }
            return sbSQL.ToString();
        }

        public string SelectSql(ArrayList al, string fieldName, string searchFieldName, string strWhere)
        {
            // No table qualifier for the selected column.
            return this.SelectSql(al, fieldName, searchFieldName, null, strWhere);
        }

        public string SelectSql(ArrayList al, string fieldName, string searchFieldName)
        {
            // No WHERE clause.
            return this.SelectSql(al, fieldName, searchFieldName, null);
        }

        /// <summary>
        /// 生成更新SQL
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="ht">项目名称和它的值组成的哈西表</param>
        /// <param name="strWhere">检索条件</param>
        /// <returns>SQL</returns>
        public string UpdateSelect(string tableName, Hashtable ht, string strWhere)
        {
            // A null or empty table name, or an empty hash table, gives null. The non-empty check
            // also ensures at least one trailing comma exists for the Remove below.
            if (null == tableName || "" == tableName || 0 == ht.Count)
            {
                return null;
            }
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" UPDATE ");
            strSql.Append(tableName);
            strSql.Append(" SET ");
            foreach (DictionaryEntry de in ht)
            {
                strSql.Append(de.Key);
                // A null value becomes an unquoted NULL. Every other value is written as a quoted
                // string from ToString, with quotes doubled. Numbers are quoted too, and DateTime
                // text follows the current culture. Example: {c:"a'b", d:null} gives
                // "c='a''b',d=NULL" in Hashtable order.
                if (de.Value == null)
                {
                    strSql.Append("=NULL,");
                    continue;
                }
                strSql.Append("='");
                strSql.Append(de.Value.ToString().Replace("'", "''"));
                strSql.Append("'");
                strSql.Append(",");
            }
            // Removes the comma after the last assignment.
            strSql.Remove(strSql.Length - 1, 1);
            // Without strWhere the statement has no WHERE and so covers every row of the table.
            if (null != strWhere && "" != strWhere)
            {
                strSql.Append(" WHERE ");
                strSql.Append(strWhere);
            }

            return strSql.ToString();
        }

        /// <summary>
        /// 生成删除SQL
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="strWhere">检索条件</param>
        /// <returns>SQL</returns>
        public string DeleteSql(string tableName, string strWhere)
        {
            // Unlike UpdateSelect, a WHERE clause is required here, so this method never emits a
            // DELETE without a condition.
            if (null == tableName || "" == tableName || null == strWhere || "" == strWhere)
            {
                return null;
            }
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" DELETE FROM ");
            strSql.Append(tableName);
            strSql.Append(" WHERE ");
            strSql.Append(strWhere);

            return strSql.ToString();
        }

        /// <summary>
        /// 生成插入SQL
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="ht">项目名称和它的值组成的哈西表</param>
        /// <returns>SQL</returns>
        public string InsertSql(string tableName, Hashtable ht)
        {

            if (null == tableName || "" == tableName || 0 == ht.Count)
            {
                return null;
            }
            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO ");
            strSql.Append(tableName);
            strSql.Append("(");
            StringBuilder sbValue = new StringBuilder();
            // The column list and the value list are filled in the same loop, so each value sits
            // at the same position as its column whatever order the Hashtable yields. Example:
            // {a:1, b:null} gives "INSERT INTO T(a,b) VALUES ('1',NULL)".
            foreach (DictionaryEntry de in ht)
            {
                strSql.Append(de.Key);
                strSql.Append(",");
                if (de.Value == null)
                {
                    sbValue.Append("NULL,");
                    continue;
                }
                sbValue.Append("'");
                sbValue.Append(de.Value.ToString().Replace("'", "''"));
                sbValue.Append("'");
                sbValue.Append(",");
            }
            // Removes the trailing comma from both lists. This relies on the Count check above
            // guaranteeing at least one entry.
            strSql.Remove(strSql.Length - 1, 1);
            sbValue.Remove(sbValue.Length - 1, 1);
            strSql.Append(") VALUES (");
            strSql.Append(sbValue.ToString());
            sbValue.Remove(0, sbValue.Length);
            strSql.Append(")");


            return strSql.ToString();

        }
	}
}
