/*
 * Shows the results of the newest vote row. Its second column is the title and its third column
 * lists the items as "count,label|count,label". The page load sums all counts with GetNumAll.
 * GetResult then builds an HTML table with one row per item: the label, the vote count and an
 * image bar whose width is the item's percentage of the total, taken from GetPercent.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ClassLibrary1;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Data.Sql;
using BrivaNor.Code;

namespace BrivaNor
{
    public partial class LookVote : BrivaNor.Class1
    {
        public string title;
        public string strBody;

		public string s_style;

		BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();

        protected void Page_Load(object sender, EventArgs e)
        {
            HHLimit.Model_Time.StartTime = System.DateTime.Now;

			s_style = UI.default_style;

            // Columns are read by position. With no vote row, Rows[0] throws
            // IndexOutOfRangeException.
            DataRow dr = base.MyDataSet("select top 1 * from vote order by id desc", "vote").Tables[0].Rows[0];
            title = dr[1].ToString();
            string item = dr[2].ToString();
            decimal decNumAll = GetNumAll(item);
            GetResult(item, decNumAll);
        }

        public string GetResult(string strContent, decimal decNumAll)
        {
            // 计算投票结果百分比
            string strc = strContent;
            string[] num = strc.Split('|');

            this.strBody = "<table width=\"98%\" align=\"center\" cellpadding=\"4\" cellspacing=\"1\" bordercolordark=\"#FFFFFF\" class=\"mytable1\">\n";

            foreach (string str in num)
            {
                //子项目内容
                string strItem = str;
                // Splitting on ',' puts the count before the label; text after a second comma is
                // dropped.
                string title = strItem.Split(',')[1].ToString();
                decimal itemValue = System.Convert.ToDecimal(strItem.Split(',')[0]);
                // Example: "3,A|1,B" gives a total of 4, and A gets 3/4 × 100 = 75.00.
                decimal decPercent = GetPercent(itemValue, decNumAll) * 100; ;
                string percent = decPercent.ToString();
                // Truncates instead of rounding: 1/3 × 100 shows as "33.33". The same text sets
                // the bar width.
                if (percent.Length > 5)
                {
                    percent = percent.Substring(0, 5);
                }
                this.strBody += "<tr><td width=200>" + title + "</td><td width=60>" + itemValue.ToString() + "票</td><td><img src=images/vote.gif height=10 width=" + percent + "%>" + percent + "%</td></tr>\n";
            }
            this.strBody += "</table>";
            return this.strBody;
        }

        public decimal GetNumAll(string strNum)
        {
            decimal decNumAll = 0;
            string[] num = strNum.Split('|');
            foreach (string str in num)
            {
                // The counts are parsed as Int32 here but as decimal in GetResult, so a fractional
                // count throws here first.
                decNumAll = decNumAll + System.Convert.ToInt32(str.Split(',')[0].ToString());
            }
            return decNumAll;
        }
        public decimal GetPercent(decimal decItem, decimal decNumAll)
        {
            // A zero total is treated as 1 to avoid division by zero, so every item then shows 0%.
            if (decNumAll == 0)
            {
                decNumAll = decNumAll + 1;
            }
            return decItem / decNumAll;
        }
    }
}
