/*
 * Manages the WillJob entries of the person named in the User cookie, and does so only on
 * non-postback requests. The Action query value selects one step: Del, qz, Visible, F5, status or
 * tjz. Del and F5 redirect back, while Visible, tjz and the found cases of qz and status write a
 * short reply and end the response. An entry counts as stopped while its AddTime text contains
 * "1900". If no step ends the request, the person's entries are listed thirty per page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace BrivaNor
{
    public class Person_WillJobManage : Class1
    {
        protected HtmlForm form1;
        protected BrivaNor.ascx_PageTop2 PageTop2;
        protected BrivaNor.Person.LeftDH LeftPage;
        protected Repeater RP1;
        protected HtmlGenericControl paging;
        protected BrivaNor.ascx_PageFooter PageFooter;
        public string s_User;
        public string status;
        public string _t;
        /// <summary>
        /// Millisecond part of the current time, 0 to 999, as text, set on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            _t = DateTime.Now.Millisecond.ToString();

            MyUserLogin();
            s_User = Server.UrlDecode(Request.Cookies["User"]["name"]);
            // Every Action and the listing sit inside this check, so a postback runs none of them.
            if (!IsPostBack)
            {
                if ((q("Action") == "Del"))
                {
                    string del_id;
                    del_id = this.q("id");
                    MysqlExecute("delete from [WillJob] where id='" + EscapeSql(del_id) + "' and pname='" + EscapeSql(s_User) + "'");
                    Response.Redirect("WillJobManage.aspx");
                }

                // qz reads by id only. An AddTime without 1900 writes the started-state message
                // and one with 1900 the stopped message. With no matching id nothing is written
                // and the later checks run.
                if (q("Action") == "qz")
                {
                    string op_qzo = "select AddTime from WillJob where id=@id";
                    SqlParameter qzParam = new SqlParameter("@id", q("id"));
                    using (SqlDataReader drTemp = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, op_qzo, new System.Data.Common.DbParameter[] { qzParam }))
                    {
                        if (drTemp.Read())
                        {
                            if (!drTemp["AddTime"].ToString().Contains("1900"))
                            {
                                Response.Write("该职位已经转换成 开始招聘 状态。");
                                Response.End();
                            }
                            else
                            {
                                Response.Write("该职位已经转换成 停止招聘 状态。");
                                Response.End();
                            }
                        }
                    }//using结束
                }
                if ((q("Action") == "Visible"))
                {
                    DataRow ddr;
                    string aa;
                    string qzResult;
                    // Requiring both id and pname means another person's id gives no row, and
                    // Response.End then stops the request with an empty reply.
                    DataTable vt = MyDataSet("select JobPostText, AddTime from WillJob where id='" + EscapeSql(q("id")) + "' and pname='" + EscapeSql(s_User) + "'", "visible").Tables[0];
                    if (vt.Rows.Count == 0) { Response.End(); }
                    ddr = vt.Rows[0];
                    // Toggle: a stopped entry gets today's date and its JobPostText cut at the
                    // first '[', so "Clerk[停止求职]" becomes "Clerk". An active entry gets that
                    // marker appended and AddTime 1900-01-01.
                    if (ddr["AddTime"].ToString().Contains("1900"))
                    {
                        // Split('[')[0] also drops any text from a '[' that was part of the title
                        // itself.
                        aa = "update willjob set JobPostText='" + EscapeSql(ddr["JobPostText"].ToString().Split('[')[0]) + "', AddTime='" + System.DateTime.Now.ToShortDateString() + "' where id='" + EscapeSql(q("id")) + "'";
                        qzResult = "Start";
                    }
                    else
                    {
                        aa = "update willjob set JobPostText='" + EscapeSql(ddr["JobPostText"].ToString()) + "[停止求职]', AddTime='1900-01-01' where id='" + EscapeSql(q("id")) + "'";
                        qzResult = "Stop";
                    }
                    MysqlExecute(aa);
                    // The caller receives just "Start" or "Stop" as the response body.
                    Response.Write(qzResult);
                    Response.End();
                }
                if (q("Action") == "F5")
                {
                    // F5 sets AddTime to the database's getdate() and removes the stop marker, so
                    // it also restarts a stopped entry. The read matches id only and throws on an
                    // unmatched id; the update also requires pname.
                    DataRow ddr = MyDataSet("select JobPostText from WillJob where id='" + EscapeSql(q("id")) + "'", "visible").Tables[0].Rows[0];
                    string aa = "update willjob set AddTime=getdate(), JobPostText='" + EscapeSql(ddr[0].ToString().Replace("[停止求职]", "")) + "' where id='" + EscapeSql(q("id")) + "' and pname='" + EscapeSql(s_User) + "'";
                    MysqlExecute(aa);
                    Response.Redirect("WillJobManage.aspx");
                }

                // status flips between the two status texts and replies with the previous value.
                // AjaxStr is static, so the value set here is shared by every request in the
                // application until set again.
                if (q("Action") == "status")
                {
                    string sql = @"select status from WillJob where id=@id and pname=@pname";
                    SqlParameter sp = new SqlParameter("@id", q("id"));
                    using (SqlDataReader dr = BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, sql, new System.Data.Common.DbParameter[] { sp, new SqlParameter("@pname", s_User) }))
                    {
                        if (dr.Read())
                        {
                            status = dr["status"].ToString();
                            dr.Close();
                            if (status == "推荐意向") { AjaxStr = "意向申请中"; }
                            else { AjaxStr = "推荐意向"; }
                            MysqlExecute("update WillJob set status='" + AjaxStr + "' where id='" + EscapeSql(q("id")) + "'");
                            Response.Write(status);
                            Response.End();
                        }
                    }
                }
                // tjz reports whatever AjaxStr was last set to by a status step in any request, or
                // its initial text if none has run since the class was loaded.
                if (q("Action") == "tjz")
                {
                    if (!string.IsNullOrEmpty(AjaxStr))
                    {
                        Response.Write(AjaxStr + "，请耐心等待管理员审核通过即可显示在主业推荐部分");
                    }
                    else
                    {
                        Response.Write(AjaxStr);
                    }
                    Response.End();
                }
                DataSet MyData;
                MyData = new DataSet();
                string names;
                names = this.s_User;
                int pageSize = 30;
                int ToPage;
                ToPage = Convert.ToInt32(Request.QueryString["Page"]);

                int recordCount, pageCount;
                // As in Company_sendypapp_manage, the out values land in pageCount then
                // recordCount and reach Pagination as recordCount, pageCount, the positions
                // buman.cs uses.
                RP1.DataSource = ClassLibrary1.Paginator.MyExecutePage("*", "willjob", "pname='" + EscapeSql(names) + "'", "id", "id desc", ToPage, pageSize, out pageCount, out recordCount);
                RP1.DataBind();
                paging.InnerHtml = ClassLibrary1.Paginator.Pagination(ToPage, recordCount, pageCount);
            }
        }

        public static string qzAjax;
        public string GetHtml()
        {
            // Any AddTime containing 1900 gives the red stopped notice; every other value,
            // including empty, shows as active.
            object Active = Eval("AddTime");
            if (Active.ToString().Contains("1900"))
            {
                return "<span style='color:red;'>该求职信息已停止</span>";
            }
            else
            {
                return "求职中";
            }
        }

        public static string AjaxStr = "Request Error, Please Look .cs File";

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
