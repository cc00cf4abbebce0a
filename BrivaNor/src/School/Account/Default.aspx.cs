/*
 * Builds the school account's home page. It checks the login, adds one to the account's look
 * count, and loads the profile row into public fields. It also handles an Action=pic request that
 * switches the picture-request status, then counts the account's students and messages. An account
 * with no profile row is alerted and sent to profile.aspx before the counts are read.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.School;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.DAL.Basic;

namespace BrivaNor.School.Account
{
    public partial class Default : System.Web.UI.Page
    {
        public string s_style;
        public string slname;
        public string vipIsPast;
        public string lookCount;
        public string logTime;
        public string imgUrl;
        public string imgIsPast;
        public int studentCount = 0;
        public int messageCount = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.School.Account.CheckLogin();
            slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            // The look count goes up on every load, postbacks included, before the details are
            // read.
            Basemeans.LookCountAddOne(slname);

            System.Data.DataTable dt = Basemeans.Details(slname);
            if (dt.Rows.Count > 0)
            {
                System.Data.DataRow dr = dt.Rows[0];
                // Only the exact stored status text gets the approved label. Any other value,
                // including empty, gets the other label.
                vipIsPast = dr["vipIsPast"].ToString() == "通过审核" ? "已审核会员" : "未审核会员";
                lookCount = dr["lookCount"].ToString();
                logTime = dr["logtime"].ToString();
                // An empty slimg falls back to nologo.gif.
                imgUrl = string.IsNullOrEmpty(dr["slimg"].ToString()) ? "nologo.gif" : dr["slimg"].ToString();
                imgIsPast = dr["imgIsPast"].ToString();
                string ipast = dr["imgIsPast"].ToString();
                
                // Action=pic switches imgIsPast between two status strings, so a repeated request
                // moves it back and forth. The imgIsPast field still holds the value read before
                // the update.
                if (!string.IsNullOrEmpty(Request.QueryString["Action"]) && Request.QueryString["Action"] == "pic")
                {
                   if (ipast == "申请图片招聘")
                  {
                      Basemeans.UpdateImgIsPast(slname, "申请图招中");

                  }
                  else
                  {
                      Basemeans.UpdateImgIsPast(slname, "申请图片招聘");
                  }
                  Js.JsWindows("资料提交成功");
                }
            }
            else
            {
                Js.JsWindows("请先完善院校基本资料。", "profile.aspx");
                // Returning here leaves studentCount and messageCount at 0.
                return;
            }

            studentCount = BrivaNor.BLL.School.Student.GetStudentsNum(slname);
            messageCount = BrivaNor.BLL.School.Message.GetMessageesNum(slname);
        }
    }
}
