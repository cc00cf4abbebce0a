/*
 * Handles the Button1 postback by turning the posted job and region selections into
 * comma-separated integer id lists and storing them in the public fields _work and _adds. Both
 * lists go through the same steps: remove "undefined," entries and the last character, keep only
 * integer parts via ToIdList, and stop with a JsWindows message if nothing is left. When the first
 * matched tree row has pid 0, the ids of the selected nodes' child rows from the same tree are put
 * in front of the list. Fusions is made visible before either check runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace BrivaNor.Person
{
    public class showMoney : Class1
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ascx_PageTop2 PageTop2;
        protected LeftDH LeftPage;
        protected System.Web.UI.HtmlControls.HtmlTable search_table;
        protected System.Web.UI.HtmlControls.HtmlInputHidden workadd;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Fusions;
        protected ascx_PageFooter PageFooter;

        /// <summary>
        /// These are set only when Button1_Click passes both checks; on any other request they stay
        /// null.
        /// </summary>
        public string _work;
        public string _adds;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Fusions.Visible = true;

            //-----------------工作性质------------
            string items = null;
            // The posted value is expected to end with a comma: "undefined,3,5," becomes "3,5,"
            // here.
            string work = Request.Form["position"].Replace("undefined,", "");
            if (!string.IsNullOrEmpty(work))
            {
                // Removes the trailing comma before parsing, so "3,5," becomes "3,5".
                work = ToIdList(work.Substring(0, work.Length - 1));
            }
            // This also catches a list whose parts were all non-numeric, because ToIdList then
            // returns an empty string.
            if (string.IsNullOrEmpty(work))
            {
                JsWindows("请选择岗位信息");
                return;
            }

            // Only the first returned row is checked; a pid of "0" marks the selection as a
            // top-level node.
            DataRow dr = MyDataSet("select pid from JobTree where id in (" + work + ")", "Jobtb").Tables[0].Rows[0];
            if (dr[0].ToString() == "0")
            {
                // Children of every selected id are fetched, not only those of the first row.
                DataTable dt = MyDataSet("select id from JobTree where pid in (" + work + ")", "JobCtb").Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows.Count > 0)
                    {
                        items += dt.Rows[i][0].ToString();
                        // A comma goes after every id except the last.
                        if (dt.Rows.Count != i + 1) { items += ","; }
                    }
                }

                // Children come first: selection "1" with child rows 4 and 5 gives "4,5,1".
                if (!string.IsNullOrEmpty(items)) { work = items + "," + work; }
            }
            //------------------地区--------------

            string items2 = null;
            string adds = Request.Form["workadd"].Replace("undefined,", "");
            if (!string.IsNullOrEmpty(adds))
            {
                adds = ToIdList(adds.Substring(0, adds.Length - 1));
            }
            if (string.IsNullOrEmpty(adds))
            {
                JsWindows("请选择地区信息");
                return;
            }

            // Region ids go through the same top-level check and child expansion against FromTree.
            DataRow dt2 = MyDataSet("select pid from FromTree where id in (" + adds + ")", "Jobtb").Tables[0].Rows[0];
            if (dt2[0].ToString() == "0")
            {
                DataTable mydt2 = MyDataSet("select id from FromTree where pid in (" + adds + ")", "JobCtb").Tables[0];
                for (int i = 0; i < mydt2.Rows.Count; i++)
                {
                    if (mydt2.Rows.Count > 0)
                    {
                        items2 += mydt2.Rows[i][0].ToString();
                        if (mydt2.Rows.Count != i + 1) { items2 += ","; }
                    }
                }
                if (!string.IsNullOrEmpty(items2)) { adds = items2 + "," + adds; }
            }

            _work = work;
            _adds = adds;                        
        }

        /// <summary>
        /// Splits on commas, trims each part and keeps, in order, only the parts int.TryParse
        /// accepts; " 3,x,07" gives "3,7", and duplicates are kept.
        /// </summary>
        private static string ToIdList(string value)
        {
            List<string> ids = new List<string>();
            foreach (string part in value.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
