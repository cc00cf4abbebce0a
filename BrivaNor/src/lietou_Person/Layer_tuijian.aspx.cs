/*
 * Lets a logged-in hunter recommend a job post to a person. With action=tj, it builds a
 * Person_YPmanage record from the chosen post, the person name, the hunter id from the cookie and
 * the hunter WhoSendType name, adds an HTML message linking to the post, and saves it. On a first
 * GET, it fills tj_ddl with the hunter's Invite_Info rows where ispast=0, placed after a
 * placeholder item valued -1.
 */
using System;
using System.Data;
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
    public partial class Layer_tuijian : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            if (c1.q("action") == "tj")
            {
                Person_YPmanage model = new Person_YPmanage();

                string Pname, pageID = Request["pageID"];

                // With pageID, the person name comes from the WillJob row with that id, and
                // WillJobID keeps the id. Without it, the posted pname is used and WillJobID is
                // set to -1. A pageID that matches no row throws on Rows[0].
                if (!string.IsNullOrEmpty(pageID))
                {
                    model.WillJobID = int.Parse(pageID);
                    WillJob willbll = new WillJob();
                    DataTable dt = willbll.GetList("id=" + model.WillJobID).Tables[0];
                    Pname = dt.Rows[0]["Pname"].ToString();
                }
                else {
                    Pname = c1.F("pname");
                    model.WillJobID = -1;
                }

                // ddlID carries the value of the chosen drop-down item, which is an Invite_Info
                // id. The placeholder item carries -1.
                model.PostID = int.Parse(Request["ddlID"]);

                model.PersonSessName = Pname;

                string ddlval = Request["ddlval"];
                string textValue = c1.F("message_context");

                model.CompanySessName = Request.Cookies["hunter_person"]["id"].ToString();
                model.whosend = BrivaNor.Model.PersonYPmanage.Enums.WhoSendType.hunter.ToString();
                // In the format string, {0} is the post id used in the link, {1} is the drop-down
                // text shown as link text and {2} is the hunter's message. The two strings are
                // HTML-encoded, while the post id is an int.
                model.PersonMsg = string.Format("猎头向您推荐了一个不错的岗位，留言说：{2}<br />你可以点击 <a href=/lietou_Person/lookJob_qt.aspx?id={0} target=_blank>{1}</a> 看看", model.PostID, HttpUtility.HtmlEncode(ddlval), HttpUtility.HtmlEncode(textValue));
                model.Add();

                c1.JsonWrite(0, "推荐完成");
            }



            if (!IsPostBack)
            {
                try
                {
                    string hid = Request.Cookies["hunter_person"]["id"].ToString();

                    Invite_Info bll = new Invite_Info();
                    tj_ddl.Items.Add(new ListItem("请选择", "-1"));

                    DataTable dt = bll.GetList(" Hunter='" + SqlText(hid) + "' and ispast=0", 0).Tables[0];
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each item's text joins the jobtitle with TradeText in brackets, the
                        // company name, jobmoney followed by the 万以上 suffix, and zpfrom. The
                        // item's value is the Invite_Info id.
                        string ddlText = string.Format("{0} {1} {2}万以上 {3}", dr["jobtitle"].ToString() + "(" + dr["TradeText"].ToString() + ")", dr["hunter_qyname"].ToString(), dr["jobmoney"].ToString(), dr["zpfrom"].ToString());
                        tj_ddl.Items.Add(new ListItem(ddlText, dr["id"].ToString()));
                    }
                }
                catch
                {
                    // Any exception in the try block, such as a missing hunter_person cookie or a
                    // failed query, ends the response with a plain-text notice instead of the
                    // page.
                    Response.Write("猎头账号异常，请重新登陆");
                    Response.End();
                }
            }
        }

        private Class1 c1 = new Class1();

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
