/*
 * Sends a DataTable to the browser as tab-separated text with an .xls file name and the Excel
 * content type. BuildExportHTML produces a header line of column names followed by one line per
 * row. DataTable2Excel writes that text to the current response and then ends it.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

namespace BrivaNor.BLL.CommonFunction.ExportFile
{
    public class Excel
    {
        /// <summary>
        /// 数据表转为Excel中的数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private static string BuildExportHTML(DataTable dt)
        {
            string strTable = string.Empty;
            int rows = dt.Rows.Count;
            int cols = dt.Columns.Count;
            // Rows build up in the StringBuilder and are moved into strTable every 4999 rows,
            // because iRows starts at 1 and resets on reaching 5000; the output order stays the
            // same.
            int maxRow = 5000;
            string strStyle = "";
            //构建表头行
            for (int k = 0; k < cols; k++)
            {
                strStyle = strStyle + dt.Columns[k].ColumnName + "\t";
            }
            strStyle += "\r\n";

            //构建表内容 
            StringBuilder buider = new StringBuilder();
            int iRows = 1;
            for (int i = 0; i < rows; i++)
            {
                //构建数据行
                for (int j = 0; j < cols; j++)
                {
                    // Date columns are written as 年月日 text, and an empty date still gets its own
                    // cell as a lone tab.
                    if (dt.Columns[j].DataType.Name == "DateTime" || dt.Columns[j].DataType.Name == "SmallDateTime")
                    {
                        if (dt.Rows[i][j].ToString() != string.Empty) buider.Append(Convert.ToDateTime(dt.Rows[i][j].ToString()).ToString("yyyy年MM月dd日") + "\t");
                        else buider.Append("\t");
                    }
                    else
                    {
                        // The value is trimmed, and tabs, commas and line breaks are removed, so a
                        // value cannot split a cell or a row.
                        buider.Append(dt.Rows[i][j].ToString().Trim().Replace("\t", "").Replace(",", "").Replace("\r", "").Replace("\n", "") + "\t");
                    }
                }

                buider.Append("\r\n");
                iRows++;
                if (iRows >= maxRow)
                {
                    strTable += buider.ToString();
                    buider.Remove(0, buider.Length);
                    iRows = 1;
                }
            }
            //结束
            strTable = strStyle + strTable + buider.ToString();
            return strTable;
        }

        /// <summary>
        /// 导出,将DataTabe中数据导出成Excel文件
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="fileName">文件名</param>
        public void DataTable2Excel(DataTable dt, string fileName)
        {

            fileName = fileName + ".xls";
            HttpContext c = HttpContext.Current;
            c.Response.ContentType = "application/vnd.ms-excel";
            // Encoding.Default is the server's ANSI code page, and the text is written in that
            // encoding.
            c.Response.ContentEncoding = Encoding.Default;
            c.Response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            c.Response.Charset = "";
            c.Response.Write(BuildExportHTML(dt));
            c.Response.Flush();
            // Response.End stops the rest of the page from running, so nothing placed after this
            // call executes.
            c.Response.End();  
        }
    }
}
