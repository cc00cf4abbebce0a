/*
 * Builds the job and region filters for a salary report from two multi-select pickers. Page_Load
 * checks the login and, on the first request only, sets both pickers to show a blank "-不限-" item
 * and allow at most three picks. The button handler turns each picker's comma list into integers,
 * looks the ids up in JobTree or FromTree, and prepends child ids when the first returned row has
 * pid 0. The two lists end up in _work and _adds, and the report panel is shown, so those fields
 * hold values only after a click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.CommonFunction.EmailAndMobile;
using BrivaNor.BLL.Common;
using BrivaNor.DAL.Common;
using System.Data;
using BrivaNor.DAL.Basic;
using BrivaNor.BLL.CommonFunction.Check;
using BrivaNor.DAL.Content;

namespace BrivaNor.Person.Tools
{
    public partial class SalaryReport : System.Web.UI.Page
    {
        #region 输出值
        /// <summary>
        /// Comma-separated job ids after expansion; null until btn_save_Click1 assigns it.
        /// </summary>
        public string _work;
        /// <summary>
        /// Comma-separated region ids after expansion, filled in the same way as _work.
        /// </summary>
        public string _adds;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any control setup or click
            // handling.
            BrivaNor.BLL.Person.Account.CheckLogin();

            if (!Page.IsPostBack)
            {
                #region 自动载入职业选择控件
                DDL_JobTree.BlankItemText = "-不限-";
                DDL_JobTree.ViewType =BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
                // The same limit of three is set on the region picker below.
                DDL_JobTree.MaxSelectedItemsNum = 3;
                DDL_JobTree.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.Job;
                #endregion    
                #region 自动载入地区选择控件
                DDL_City.BlankItemText = "-不限-";
                DDL_City.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
                DDL_City.MaxSelectedItemsNum = 3;
                DDL_City.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.From;
                #endregion
            }

        }

        /// <summary>
        /// 生成薪资报告
        /// </summary>
        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string str = null;


            #region  判断职业信息选择
            // The picker's value is a comma list of ids; an empty value stops the handler with an
            // alert.
            string t = DDL_JobTree.SelectItem.Value;
            if (!string.IsNullOrEmpty(t))
            {
                try
                {
                    string[] tites = t.Split(',');
                    t = "";
                    foreach (string tite in tites)
                    {
                        // Each piece goes through Convert.ToInt32 and back to text, so "5,12"
                        // becomes ",5,12" before the leading comma is cut.
                        t = t + "," + Convert.ToInt32(tite);
                    }

                    if (t != "")
                    {
                        // Drops the leading comma, so ",5,12" becomes "5,12".
                        t = t.Substring(1);
                    }

                }
                catch (Exception)
                {
                }
            }
            else
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择岗位信息");
                return;
            }
            // Fetches the parent id of each selected job, but only the first returned row is
            // examined below.
            DataTable dt = DbHelper.ExecuteTable("select pid from JobTree where id in (" + t + ")");
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // A pid of "0" makes the selection count as a top-level node, so the children of
                // every selected id are added.
                if (row[0].ToString() == "0")
                {
                    DataTable dt1 = DbHelper.ExecuteTable("select id from JobTree where pid in (" + t + ")");
                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            // Builds a comma list without a trailing comma: children 7 and 8 give
                            // "7,8".
                            str += dt1.Rows[j][0].ToString();
                            if (dt1.Rows.Count != (j + 1))
                            {
                                str += ",";
                            }
                        }
                    }

                    // Children come before the selected ids: "7,8" with t = "5" gives "7,8,5".
                    t = str + "," + t;
                }
            }
            #endregion

            #region   判断区域信息选择
            string s = null;
            // Region ids go through the same parse, lookup and expansion steps as the job ids,
            // against FromTree.
            string a = DDL_City.SelectItem.Value;
            if (!string.IsNullOrEmpty(a))
            {
                try
                {
                    string[] sites = a.Split(',');
                    a = "";
                    foreach (string site in sites)
                    {
                        a = a + "," + Convert.ToInt32(site);
                    }
                    if (a != "")
                    {
                        a = a.Substring(1);
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择地区信息");
                return;
            }
            DataTable dt2 = DbHelper.ExecuteTable("select pid from FromTree where id in (" + a + ")");

            if (dt2.Rows.Count > 0)
            {
                DataRow row1 = dt2.Rows[0];
                if (row1[0].ToString() == "0")
                {
                    // Collects the child region ids of every selected id when the first parent row
                    // has pid 0.
                    DataTable dt3 = DbHelper.ExecuteTable("select id from FromTree where pid in (" + a + ")");
                    for (int j = 0; j < dt3.Rows.Count; j++)
                    {
                        if (dt3.Rows.Count > 0)
                        {
                            s += dt3.Rows[j][0].ToString();
                            if (dt3.Rows.Count != (j + 1))
                            {
                                s += ",";
                            }
                        }
                    }
                    // With children "31,32" and a = "3", the result is "31,32,3".
                    a = s + "," + a;
                }
            }
            #endregion

            _work = t;
            _adds = a;
            // The panel is shown only after both fields are set, and only if neither early return
            // fired.
            Panel_Report.Visible = true;
        }
    }
}
