/*
 * Lets a logged-in person act on one job post, given by the id query value: type=favorite saves
 * the post and type=send submits one of their willjob records to it. Before either action it
 * checks, in order, the login, a Person_Basemeans row, at least one willjob row, and that the post
 * exists and its overtime has not passed. Every outcome writes plain text and calls Response.End,
 * which stops the request, so a failed check ends processing there. QueryTable and ExecuteCommand
 * open a new jaldeRex connection for each call.
 */
using System;
using System.Linq;
using BrivaNor.Code;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.Config;

namespace BrivaNor
{
    public partial class Company_Lookzl_sendapp : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string id = q("id");
          
        if (string.IsNullOrEmpty(id))
        {           
            // Redirect with endResponse true stops the request, so an empty id never reaches the
            // conversion below. A non-numeric id still throws FormatException there.
            Response.Redirect("login.aspx",true);
        }
            int vid = Convert.ToInt32(q("id"));
            Uri url = Request.UrlReferrer;//来源文件
            string pname = StrEncode.FormatStr(BrivaNor.BLL.Person.Account.GetCurrentUserUsername());
            if (string.IsNullOrEmpty(pname))
            {
                Response.Write("请登录个人用户");
                Response.End();
            }
            else
            {
                string truename = "";

                string sql = "select [id],[pname],[realname],[studyhis],[workhis],[personintro] from [Person_Basemeans] where pname=@pname";
                DataTable dtBase = QueryTable(sql, new SqlParameter("@pname", pname));
                if (dtBase.Rows.Count > 0)
                {
                    truename = dtBase.Rows[0]["realname"].ToString();

                }
                else
                {
                    Response.Write("请登录后台，完善您的基本资料");
                    Response.End();

                }

                // Any willjob row passes this check. The record actually sent is chosen later by
                // the wid value.
                DataTable dtWill = QueryTable("select id from willjob where pname=@pname", new SqlParameter("@pname", pname));
                if (dtWill.Rows.Count == 0)
                {
                    Response.Write("您还没填写求职意向，不能进行应聘操作");
                    Response.End();
                }


                // vid is already an int, so only an integer literal is concatenated into the SQL.
                // The left join keeps the post even when no Company_Basemeans row matches;
                // CompanyName, qylxmobile and smsSwitch are then empty.
                string ll = "select [t1].[id],[t1].[zpemail],[t1].[qyname] as company_pname,[t2].[qyname] as CompanyName,[t1].[zpzw],[t1].[uptime],[t1].[overtime],t2.qylxmobile,t2.smsSwitch from invite_info t1 left join [Company_Basemeans] t2 on (t1.qyname = t2.pname) where t1.id='" + vid + "'";

                DataTable dtQy = MyDataSet(ll, "tb2").Tables[0];
                if (dtQy.Rows.Count == 0)
                {
                    Response.Write("该职位不存在或已被删除");
                    Response.End();
                }
                DataRow drQy = dtQy.Rows[0];


                string zpemail = drQy["zpemail"].ToString();
                // Companyname holds invite_info.qyname, the value joined to
                // Company_Basemeans.pname and stored as CompanySessName. CompanyName, differing
                // only in case, holds the display column.
                string Companyname = drQy["company_pname"].ToString();
                string job = drQy["zpzw"].ToString();
                string CompanyName = drQy["CompanyName"].ToString();
                string uptime = drQy["uptime"].ToString();
                object overtime = drQy["overtime"];
                // A post with no overtime counts as closed, as does one whose overtime is before
                // the server's current time. The cast expects a datetime column.
                if (overtime is DBNull || (DateTime)overtime < DateTime.Now)
                {
                    Response.Write("对不起，该职位已经停止招人了");
                    Response.End();
                }
                string companyTel = drQy["qylxmobile"].ToString();
                string smsSwitch = drQy["smsSwitch"].ToString();


                // Favourites are unique per post, person and company with whosend Personfavorite,
                // so a second save gets the duplicate message instead of an insert.
                if (q("type") == "favorite")
                {
                    DataTable dt = QueryTable("select top 1 * from [Person_YPmanage] where PostID=@postid and PersonSessName=@pname and CompanySessName=@company and whosend='Personfavorite'",
                        new SqlParameter("@postid", vid), new SqlParameter("@pname", pname), new SqlParameter("@company", Companyname));
                    if (dt.Rows.Count > 0)
                    {
                        Response.Write("您已经收藏过该记录了，请到后台查看");
                        Response.End();
                    }
                    else
                    {
                        string sqltt = "insert into Person_YPmanage ( PersonSessName, PostID,AddTime, CompanySessName, whosend) values (@pname,@postid,getdate(),@company,'Personfavorite');";
                        ExecuteCommand(sqltt, new SqlParameter("@pname", pname), new SqlParameter("@postid", vid), new SqlParameter("@company", Companyname));
                        Response.Write("收藏企业资料成功！");
                        Response.End();
                    }
                }
                // If type is neither favorite nor send, nothing is written and the page renders
                // normally.
                if (q("type") == "send")
                {
                    // int.Parse throws if wid is missing or not a number. The next query requires
                    // the willjob record to belong to the logged-in person.
                    int wid = int.Parse(q("wid"));
                    DataTable dtOwn = QueryTable("select id from willjob where id=@wid and pname=@pname", new SqlParameter("@wid", wid), new SqlParameter("@pname", pname));
                    if (dtOwn.Rows.Count == 0)
                    {
                        Response.Write("该简历不存在");
                        Response.End();
                    }

                    // Because willjobid is part of the key, a person can send a different willjob
                    // record to the same post but not the same one twice.
                    DataTable dt = QueryTable("select top 1 * from [Person_YPmanage] where PostID=@postid and PersonSessName=@pname and CompanySessName=@company and willjobid=@wid and whosend='Person'",
                        new SqlParameter("@postid", vid), new SqlParameter("@pname", pname), new SqlParameter("@company", Companyname), new SqlParameter("@wid", wid));
                    if (dt.Rows.Count > 0)
                    {
                        Response.Write("您已经发送过该记录了。");
                        Response.End();
                    }
                    else
                    {
                        Person_YPmanage Model = new Person_YPmanage();
                        Model.PersonSessName = pname;
                        Model.WillJobID = wid;//发给的简历 
                        Model.PostID = vid;
                        Model.AddTime = DateTime.Now;
                        Model.CompanySessName = Companyname;
                        Model.whosend = "Person";

                        Model.Add();

                        //邮件发送提示
                        if (zpemail != "")
                        {
                            // Notification mail is attempted only when the post has a zpemail. Its
                            // result does not change the reply.
                            bool _sendSuccess = Company_Class.Send_qyEmail(Companyname, job, (string)Application["PageTitle"], (string)Application["PageUrl"], zpemail);
                        }

                        Response.Write("您的简历已经提交成功，请等待企业审核");
                        Response.End();
                    }
                }
            }



        }

        /// <summary>
        /// SqlDataAdapter.Fill opens and closes the connection itself, so this method never calls
        /// Open.
        /// </summary>
        private static DataTable QueryTable(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["jaldeRex"].ConnectionString))
            using (SqlDataAdapter da = new SqlDataAdapter(sql, con))
            {
                da.SelectCommand.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// A SqlCommand needs an explicit Open. The using blocks close the connection even if the
        /// statement throws.
        /// </summary>
        private static void ExecuteCommand(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["jaldeRex"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddRange(parameters);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
