/*
 * Reads or replaces the zhanweiJson of the JobFair_Class record named by id. The readJson action
 * returns it. The upjson action, after an admin login and a zhEdit permission check, stores the
 * posted JSON and can also assign a zwid to one company of that fair.
 */
using System;
using BrivaNor.Code;

/// <summary>
/// 展位显示统计
/// </summary>
namespace BrivaNor.Admin
{
    public class showzw : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// html
        /// </summary>
        public string _html = "";
        public string id = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The page does not derive from Class1, so it creates an instance to use its helper
            // methods.
            Class1 Class1 = new Class1();
            id = Class1.q("id");
            if (Class1.q("action") == "readJson")
            {
                JobFair_Class Jclass = new JobFair_Class(int.Parse(id));
                Class1.JsonWrite(0, Jclass.zhanweiJson);
            }
            if (Class1.q("action") == "upjson")
            {
                Class1.AdminLogin();
                if (new Code.Admin().Exists_Purview(Request.Cookies["AdminUser"]["name"], "zhEdit")) { Class1.NoPurview(); return; }
                id = Class1.q("id");
                string newjson = Request["newjson"];
                string qyname = Request["qyname"];
                JobFair_Class Jclass = new JobFair_Class(int.Parse(id));
                Jclass.zhanweiJson = newjson;
                Jclass.Update();
                if (qyname != null) 
                {
                    //修改已安排企业预定信息
                    string zwid = Request["zwid"];
                    Code.JobFair_Company Jcom = new Code.JobFair_Company();
                    // Finds the company by fair id and name. Only the first match is used, and no
                    // match makes Rows[0] throw before any company update.
                    System.Data.DataTable dt = Jcom.GetList("ccid=" + id + " and qyname='" + qyname.Replace("'", "''") + "'").Tables[0];
                    int qyid = int.Parse(dt.Rows[0]["id"].ToString());
                    Jcom = new Code.JobFair_Company(qyid);
                    // Sets isPast to 1 and records the posted zwid on that company row.
                    Jcom.isPast = 1;
                    Jcom.zwid = zwid;
                    Jcom.Update();
                }
                Class1.JsonWrite(0, "success");
            }
        }

    }
}
