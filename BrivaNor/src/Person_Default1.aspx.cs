/*
 * Serves a personal member's home page after MyUserLogin runs. On the first request it reads the
 * member name from the "User" cookie, loads that member's Person_Basemeans row and either asks
 * them to complete their profile or shows a status message, photo, view count and two counts from
 * Person_YPmanage. With Action=PersonVIP in the query string it switches the member's status
 * between pending and normal, but only if a photo was uploaded. Without that action it closes the
 * reader and binds a list of recent popular articles. SqlText doubles single quotes for every name
 * placed in a SQL literal.
 */
using System;
using System.Data;
using System.Web.UI;

namespace BrivaNor
{
	public class Person_Default1 : Class1
	{
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Literal lookCount;
        protected System.Web.UI.WebControls.Literal YPcount;
        protected System.Web.UI.WebControls.Literal favorite;
        protected System.Web.UI.WebControls.DataList DataList1;

        /// <summary>
        /// Both fields are static, so they hold one value per application domain, and every
        /// first-time load overwrites it.
        /// </summary>
        public static string str_status = null;
        public static string s_vip = null;
        private string sSession;
        /// <summary>
        /// Kept as a field so the PersonVIP branch can read status and picture from the same row;
        /// it is closed only in the non-action branch.
        /// </summary>
        private System.Data.SqlClient.SqlDataReader dr;

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through unchanged.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            MyUserLogin();

            System.Data.DataRow dr1;
            if (!IsPostBack)
            {
                // The cookie value is URL-decoded before use as the member name.
                sSession = Server.UrlDecode(Request.Cookies["User"].Values["name"]);

                Label1.Text = sSession;

                string str = "select * from [Person_Basemeans] where pname='" + SqlText(sSession) + "'";
                dr = MyDataReader(str);
                // No profile row: the page shows a prompt and JsWindows sends the user on to
                // reg_Basemeans.aspx.
                if (!dr.Read())
                {
                    s_vip = "申请高级人才";
                    Label2.Text = "提示：您的个人基本资料、联系方式和简历尚未填写完整，这将会影响到企业搜索到你。请尽快填写完整";
                    JsWindows("提示：您的个人基本资料、联系方式和简历尚未填写完整，这将会影响到企业搜索到你。请尽快填写完整", "reg_Basemeans.aspx");
                }
                else
                {
                    s_vip = dr["status"].ToString();
                    // "推荐" means already a senior member; "【申请中】" means an application is pending
                    // and the link cancels it; "普通" and any other value get the apply link.
                    switch(s_vip)
                    {
                        case "普通":
                            s_vip = "<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                            break;
                        case "推荐":
                            s_vip = "您已经是高级人才。";
                            break;
                        case "【申请中】":
                            s_vip = "<a href=\"?Action=PersonVIP\">您已经提交相关信息，请等待审核。</a>再次点击将取消申请。";
                            break;
                        default:
                            s_vip = "<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                            break;
                    }

                    // Reads the column by position, so it depends on the column order of select *
                    // on Person_Basemeans.
                    Image1.ImageUrl = "UpImage\\" + dr[11].ToString();
                    Label2.Text = "提示：您的个人基本资料、联系方式和简历已经填写完整";

                    // Rows[0] exists here because the reader above found a row for the same name.
                    dr1 = MyDataSet("select lookcount,status from Person_Basemeans where pname='" + SqlText(sSession) + "'", "lookcounttb").Tables[0].Rows[0];
                    lookCount.Text = dr1[0].ToString();
                    // Appends "用户" to the status, e.g. "推荐" becomes "推荐用户".
                    str_status = dr1[1].ToString() + "用户";
                    if (str_status == null || str_status == "") str_status = "普通用户";


                    // Counts the member's records sent by companies (whosend='Company'); the next
                    // query counts favorites (whosend='Personfavorite').
                    dr1 = MyDataSet("select count(id) from Person_YPmanage where PersonSessName='" + SqlText(sSession) + "' and whosend='Company'", "ypcounttb").Tables[0].Rows[0];
                    YPcount.Text = dr1[0].ToString();

                    dr1 = MyDataSet("select count(id) from Person_YPmanage where PersonSessName='" + SqlText(sSession) + "' and whosend='Personfavorite'", "favocounttb").Tables[0].Rows[0];
                    favorite.Text = dr1[0].ToString();

                }
            }

            if (q("Action") == "PersonVIP")
            {
                string s_status = dr["status"].ToString(); //原始状态
                string s_img = dr["picture"].ToString();

                // Applying needs a photo other than the default "nohead.jpg"; a pending status is
                // reset to "普通" (a cancel), and any other status becomes "【申请中】", both ending with
                // the same message and a redirect to Default1.aspx.
                if (s_img != "nohead.jpg")
                {
                    if (s_status != "【申请中】")
                    {
                        MysqlExecute("update Person_Basemeans set status='【申请中】' where pname='" + SqlText(sSession) + "'");
                    }
                    else
                    {
                        MysqlExecute("update Person_Basemeans set status='普通' where pname='" + SqlText(sSession) + "'");
                    }
                    JsWindows("已发送申请，请等待管理员审核通过。", "Default1.aspx");
                }
                else
                {
                    JsWindows("您未上传照片，无法申请该项服务。", "Default1.aspx");
                }
            }
            else
            {
                dr.Close();

                // Up to 14 articles outside pid 1 with more than 100 views, highest id first.
                DataList1.DataSource = MyDataSet("select top 14 * from Article_Content where pid <> 1 and LookCount>100 order by id desc", "Person_ht_news",true).Tables[0].DefaultView;
                DataList1.DataBind();

            }
		}

    }
}
