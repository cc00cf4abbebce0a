/*
 * Dashboard for the logged-in school account. Page_Load bumps the account's view count, reads its
 * details row and fills the public string and count fields. With Action=pic it toggles the
 * image-recruitment status between two values. When no details row exists, it sends the user to
 * profile.aspx through Js.JsWindows and returns before the student and message counts are read.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using BrivaNor.BLL.School;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.School.Account
{
    public class Default : System.Web.UI.Page
    {


        public string s_style;
        public string slname;
        public string vipIsPast;
        public string lookCount;
        public string logTime;
        public string imgUrl;
        public string imgIsPast;
        public int studentCount;
        public int messageCount;

        protected BrivaNor.UC.Common.Nav Nav2;
        protected BrivaNor.UC.Common.HotPosts HotPosts1;
        protected LeftMenu LeftMenu1;

        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.BLL.School.Account.CheckLogin();

            slname = BrivaNor.BLL.School.Account.GetCurrentUserUsername();
            // Runs on every load, postbacks included.
            Basemeans.LookCountAddOne(slname);
           DataTable dt= Basemeans.Details(slname);
           if (dt.Rows.Count > 0)
           {
               DataRow dr = dt.Rows[0];
               // Only the exact value "通过审核" maps to the reviewed-member label; any other value,
               // including empty, maps to the unreviewed one.
               vipIsPast = dr["vipIsPast"].ToString() == "通过审核" ? "已审核会员" : "未审核会员";
               lookCount = dr["lookCount"].ToString();
               logTime = dr["logtime"].ToString();
               // Falls back to the file name nologo.gif when slimg is empty.
               imgUrl = string.IsNullOrEmpty(dr["slimg"].ToString()) ? "nologo.gif" : dr["slimg"].ToString();
               imgIsPast = dr["imgIsPast"].ToString();

               // Captured before any update, so the public imgIsPast field still holds the value
               // from before this toggle.
               string imgZP = dr["imgIsPast"].ToString();
               if (!string.IsNullOrEmpty(Request.QueryString["Action"])&&Request.QueryString["Action"]=="pic")
               {
                   // Toggle: if the current status is "申请图片招聘" it is set to "申请图招中", and any other
                   // status is set to "申请图片招聘".
                   if (imgZP == "申请图片招聘")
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
                // Returning here leaves studentCount and messageCount at 0.
                Js.JsWindows("请先完善院校基本资料。", "profile.aspx");
                 return;
           }

           studentCount= BrivaNor.BLL.School.Student.GetStudentsNum(slname);
           messageCount = BrivaNor.BLL.School.Message.GetMessageesNum(slname);
        }
    }
}
