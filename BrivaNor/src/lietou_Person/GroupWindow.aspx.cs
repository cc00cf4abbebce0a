/*
 * Handles two requests for a logged-in hunter_person. With action=zf, it records a forwarded
 * resume once for each selected colleague. On a first GET, it binds the colleagues repeater to
 * every Hunter_Person row that has the same Company text as the current user, leaving out the
 * user. Both paths take the user id from the hunter_person cookie, which is read after
 * c1.Hunter_Person_Login has been called.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL;
using BrivaNor.Code;
using BrivaNor.Model;

namespace BrivaNor.lietou_Person
{
    public partial class GroupWindow : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            string hid = Request.Cookies["hunter_person"]["id"];

            if (c1.q("action") == "zf")
            {
                // arr holds the comma-separated recipient ids with empty entries dropped, so
                // "3,,5," gives two ids. An empty value gives none, which leads to the -1 reply.
                string[] arr = Request["arr"].Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // WillJobID is split on '=' and the second piece is used, so "id=42" gives "42". A
                // value without '=' throws IndexOutOfRangeException.
                string wjid = Request["WillJobID"].Split(new char[1] { '=' })[1];

                BrivaNor.Model.Hunter_Person hunterModel = new BrivaNor.Model.Hunter_Person();
                BrivaNor.BLL.Hunter_Person hunterbll = new BrivaNor.BLL.Hunter_Person();
                hunterModel = hunterbll.GetModel(int.Parse(hid));

                QyDownWillJob mo = new QyDownWillJob();

                if (arr.Length > 0)
                {
                    // A single QyDownWillJob object is reused. Each pass overwrites its four
                    // fields, including the message that names the sender, and then calls Add once
                    // per recipient id.
                    foreach (string id in arr)
                    {
                        mo.WillJobID = int.Parse(wjid);
                        mo.CompanyPName = id;
                        mo.DownloadDate = DateTime.Now;
                        mo.msg = string.Format("您的同事【{0}】转发了一份简历。", hunterModel.UserName);
                        mo.Add();
                    }
                    c1.JsonWrite(0, "转发完成");
                }
                else
                {
                    c1.JsonWrite(-1, "没有选任何人怎么转发？");
                }
            }

            if (!IsPostBack)
            {
                BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
                BrivaNor.Model.Hunter_Person md = new BrivaNor.Model.Hunter_Person();
                md = bll.GetModel(int.Parse(hid));

                colleagues.DataSource = bll.GetList("Company='" + SqlText(md.Company) + "' and id not in (" + hid + ")");
                this.Page.DataBind();
            }
        }

        private Class1 c1 = new Class1();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil. A null value comes back as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
