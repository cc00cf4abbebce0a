/*
 * Collects job categories and cities from two popup selectors, each limited to three choices. The
 * save handler turns each comma-separated selection into an id list. It reads the pid of the first
 * selected id, and if that is "0" it puts the ids of the selection's child rows in front. The
 * results go into the public fields _work and _adds, and Panel_Report is shown. Both selections
 * are required; if one is empty, a popup asks for it and the panel stays hidden. Page_Load
 * requires a login and configures the selectors only on the first request.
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
using BrivaNor.BLL.Person;

namespace BrivaNor.Person.Tools
{
    public class SalaryReport : System.Web.UI.Page
    {
        /// <summary>
        /// Null until the save handler succeeds; public, so the page markup can read them.
        /// </summary>
        public string _work, _adds;
        protected UC.Ctrls.PopDivSelecter DDL_JobTree;
        protected UC.Ctrls.PopDivSelecter DDL_City;
        protected ImageButton btn_save;
        protected Panel Panel_Report;
        #region page event
        protected void Page_Load(object sender, EventArgs e)
        {

            BLL.Person.Account.CheckLogin();
            if (!Page.IsPostBack)
            {

                //控件
                DDL_JobTree.BlankItemText = "-不限-";
                // Group view with at most three picks; the blank item means no restriction.
                DDL_JobTree.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
                DDL_JobTree.MaxSelectedItemsNum = 3;
                DDL_JobTree.DictionaryType = Model.Dictionary.Enums.DictionaryType.JobTree;


                DDL_City.BlankItemText = "-不限-";
                DDL_City.ViewType = UC.Ctrls.PopDivSelecterViewType.Group;
                DDL_City.MaxSelectedItemsNum = 3;
                // The city selector draws from the FromTree dictionary, and the job selector above
                // from JobTree.
                DDL_City.DictionaryType = Model.Dictionary.Enums.DictionaryType.FromTree;

             

            }
        }
     
        #endregion
        protected void btn_save_Click1(object sender, ImageClickEventArgs e)
        {
            string str1=null;
            #region Tree
            string strJobTree = DDL_JobTree.SelectItem.Value;
            if (!String.IsNullOrEmpty(strJobTree))
            {
                try
                {
                // Each id is parsed and re-joined. For input "12,7" the loop builds ",12,7", and
                // Substring(1) drops the leading comma.
                string[] strList = strJobTree.Split(',');
                 strJobTree = "";
                foreach (string item in strList)
                {
                    strJobTree += "," + Convert.ToInt32(item).ToString();
                }
                if (strJobTree != "")
                    strJobTree = strJobTree.Substring(1);
                }
                catch (Exception) { }
            }
            else
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择岗位信息");
                return;
            }
            DataTable data1 = DAL.Basic.DbHelper.ExecuteTable("select pid from JobTree where id in (" + strJobTree + ")");
            if (data1.Rows.Count > 0)
            {
                // Only the first returned row's pid is compared with "0".
                if (data1.Rows[0][0].ToString() == "0")
                {
                    // Example: if 5 was chosen and rows 51 and 52 have pid 5, the child list
                    // becomes "51,52" and strJobTree becomes "51,52,5".
                    DataTable data2 = DAL.Basic.DbHelper.ExecuteTable("select id from JobTree where pid in (" + strJobTree + ")");
                    for (int i = 0; i < data2.Rows.Count; i++)
                    {
                        if (data2.Rows.Count > 0)
                        {
                            str1 += data2.Rows[i][0].ToString();
                            // A comma goes after every id except the last.
                            if (data2.Rows.Count != i + 1)
                            {
                                str1 += ",";
                            }
                        }
                    }
                    strJobTree = str1 + "," + strJobTree;
                }
            }

            string strFromTree = null;
            string strFromTree2 = DDL_City.SelectItem.Value;
            if (!String.IsNullOrEmpty(strFromTree2))
            {
                try
                {
           
                string[] Arr_strList = strFromTree2.Split(',');
                strFromTree2 = "";
                foreach (string item in Arr_strList)
                {
                    strFromTree2 += "," + Convert.ToInt32(item).ToString();
                }
                if (strFromTree2 != "")
                    strFromTree2 = strFromTree2.Substring(1);
                }
             catch (Exception) { }
            }
            else
            {
                BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择地区信息");
                return;
            }
            DataTable data3 = DAL.Basic.DbHelper.ExecuteTable("select pid from FromTree where id in (" + strFromTree2 + ")");
            // The city list is widened the same way, with the row check and the pid test joined in
            // one condition.
            if (data3.Rows.Count > 0 && data3.Rows[0][0].ToString() == "0")
            {
                DataTable data4 = DAL.Basic.DbHelper.ExecuteTable("select id from FromTree where pid in (" + strFromTree2 + ")");
                for (int i = 0; i < data4.Rows.Count; i++)
                {
                    if (data4.Rows.Count > 0)
                    {
                        strFromTree += data4.Rows[i][0].ToString();
                        if (data4.Rows.Count != i + 1)
                        {
                            strFromTree += ",";
                        }
                    }
                }
                // The children come first, followed by the selected ids, as in the job list.
                strFromTree2 = strFromTree + "," + strFromTree2;
            }

            #endregion
            _work= strJobTree;
            _adds = strFromTree2;
            // The panel appears only after both lists have been built.
            Panel_Report.Visible = true;
        }
    }
}
