/*
 * Runs the personal dashboard for a job seeker. On the first GET, a user who is not logged in can
 * sign in with a token query value; the IP is then stored and the profile is read from
 * Person_Basemeans. From that profile it builds a VIP link, a completeness score with links to
 * missing parts, and counts of views, received items and favourites. On every request it binds the
 * latest popular articles. After that, the Action query can short-circuit the response: sf returns
 * only the VIP text, and PersonVIP toggles the VIP application status.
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
using ClassLibrary1;
namespace BrivaNor
{
    public partial class Person_Default : Class1
    {
      public string session;
      public string session_id;
      public string sql;
      public string str_status; public string s_vip;
      /// <summary>
      /// wzdStr collects links to the missing profile parts. wzdCount starts at 20 and rises by 20
      /// for a job posting and by 10 for each of six filled fields, so a full profile reaches 100.
      /// </summary>
      public string wzdStr; public int wzdCount = 20;//构建完成度、帮助文字
        /// <summary>
        /// As and Ap hold the profile's status and picture. They are filled only on a non-postback
        /// request that found a Person_Basemeans row; otherwise they stay null when the Action
        /// handling reads them.
        /// </summary>
        string sSession, As, Ap;
        /// <summary>
        /// Shared reader field. It is reassigned to the token lookup and then to the profile
        /// reader, and each assignment is disposed by its own using block.
        /// </summary>
        SqlDataReader dr;
      protected void Page_Load(object sender, EventArgs e)
      {        
          // All login, scoring and counting work runs only on the first GET. On a postback the
          // labels keep their view-state values, and s_vip stays null.
          if (!IsPostBack)
          {
              if (!BrivaNor.BLL.Person.Account.IsLogin())
              {
                  // The token path signs the user in without a password. It looks up the username
                  // stored against the token, sets the user cookie, and calls Signin.
                  if (!string.IsNullOrEmpty(q("token")) )
                  {
                      SqlDataReader w3;
                      // The same reader is held both in w3, which the using block disposes, and in
                      // the field dr, which the block reads through.
                      dr = w3 = MyDataReader("select username from Person_Login where token='" + SqlEscape(q("token")) + "'");
                      using (w3)
                      {                                        
                          if (!dr.Read())
                          {
                              // An unknown token shows the message together with reg1.aspx and
                              // stops the page before any further queries run.
                              JsWindows("您未注册过，请重新注册。或在主页手动登录后台重新申请绑定。", "reg1.aspx");
                              return;
                          }
                          UserCookie(dr["username"].ToString());
                          BrivaNor.BLL.Person.Account.Signin(dr["username"].ToString());
                      }
                  }
                  else
                  {
                      // Without a token, CheckLogin handles a visitor who is not logged in.
                      BrivaNor.BLL.Person.Account.CheckLogin();
                  }
              }

              string ip = Request.ServerVariables["REMOTE_ADDR"];
              session = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
              // Records the request's remote address against the current username on every first
              // GET.
              MysqlExecute("update Person_Login set IPAdd='" + ip + "' where username='" + SqlEscape(session) + "'");
              
              sSession = session;
              Label1.Text = sSession;
              //基本资料
              using (dr = MyDataReader("select * from [Person_Basemeans] where pname='" + SqlEscape(sSession) + "'"))
              {
                  // With no profile row, only the prompts are set: the score stays at 20, and the
                  // view and item counts are not filled.
                  if (!dr.Read())
                  {
                      wzdStr += "<a href='reg_Basemeans.aspx'>基本资料</a> ";
                      s_vip = "申请高级人才"; Label2.Text = "提示：您的个人基本资料、联系方式和简历尚未填写完整，这将会影响到企业搜索到你。请尽快填写完整";
                      JsWindows("提示：您的个人基本资料、联系方式和简历尚未填写完整，这将会影响到企业搜索到你。请尽快填写完整", "reg_Basemeans.aspx");
                  }
                  else
                  {
                     s_vip = dr["status"].ToString();
                     // Maps the stored status to the text or link shown for VIP. 普通 and any
                     // unknown value both offer the application link, and 【申请中】 offers
                     // cancellation.
                     switch (s_vip){
                         case "普通":
                             s_vip = "<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                             break;
                         case "推荐":
                             s_vip = "您已经是高级人才。";
                              break;
                         case "【申请中】":
                             s_vip = "<a href=\"?Action=PersonVIP\">取消申请高级人才</a>";
                              break;
                         default:
                             s_vip = "<a href=\"?Action=PersonVIP\">申请高级人才</a> 服务。";
                             break;
                     }

                     // dr[11] is the twelfth column of select *, so the column order of
                     // Person_Basemeans decides which value becomes the image file name under
                     // UpImage.
                     Image1.ImageUrl = "UpImage\\" + dr[11].ToString(); As = dr["status"].ToString(); Ap = dr["picture"].ToString();
                      //个人完整度扦分状态开始
                      using (SqlDataReader willjobdr = MyDataReader("select * from [WillJob] where pname='" + SqlEscape(sSession) + "'"))

                      if (willjobdr.Read())
                      {
                          // A WillJob row for this user adds 20. For example, a user with a job
                          // posting and every other field filled except the photo scores 90, which
                          // triggers the reminder below.
                          wzdCount += 20; Label2.Text = "提示：您的个人基本资料、联系方式和简历已经填写完整<br /><a href='qylookls.aspx'><span class='qylookls'>※想知道您的简历被哪些企业看过吗※</span></a>";
                      }
                      else
                      {
                          wzdStr += "<a href='WillJob.aspx'>发布职位</a> "; Label2.Text = "提示：您的个人基本资料已经填写完整，但还未填写求职简历！<br /><a href='WillJob.aspx'><span class='qylookls'>※立即填写相关简历※</span></a>";
                      }
                      // The ID code scores only when it is non-empty and does not contain the run
                      // 00000000.
                      if (!dr["IdCode"].ToString().Contains("00000000") && !string.IsNullOrEmpty(dr["IdCode"].ToString()))
                      {
                          wzdCount += 10;
                      }
                      else
                      {
                          wzdStr += "<a href='reg_Basemeans.aspx'>填写身份证</a> ";
                      }

                      // The picture scores unless it is empty or still the default nohead.jpg.
                      if (dr["picture"].ToString() != "nohead.jpg" && !string.IsNullOrEmpty(dr["picture"].ToString()))
                      {
                          wzdCount += 10;
                      }
                      else
                      {
                          wzdStr += "<a href='reg_Basemeans.aspx#logo'>上传头像</a> ";
                      }
                      if (!string.IsNullOrEmpty(dr["studyhis"].ToString()))
                      {
                          wzdCount += 10;
                      }
                      else
                      {
                          wzdStr += "<a href='reg_Basemeans.aspx#jyjl'>教育经历</a> ";
                      }
                      if (!string.IsNullOrEmpty(dr["nengli"].ToString()))
                      {
                          wzdCount += 10;
                      }
                      else
                      {
                          wzdStr += "<a href='reg_Basemeans.aspx#nlzc'>能力与专长</a> ";
                      }
                      if (!string.IsNullOrEmpty(dr["workhis"].ToString()))
                      {
                          wzdCount += 10;
                      }
                      else
                      {
                          wzdStr += "<a href='reg_Basemeans.aspx#gzjy'>工作经验</a> ";
                      }
                      if (!string.IsNullOrEmpty(dr["personintro"].ToString()))
                      {
                          wzdCount += 10;
                      }
                      else
                      {
                          wzdStr += "<a href='reg_Basemeans.aspx#grjl'>个人简历</a> ";
                      }
                      ///个人完整度扦分状态结束
                      if(wzdCount<100){
                          // Any score under 100 shows the reminder to complete the profile.
                          JsWindows("请确认您的简历完整度评分为100分，这样会让企业更加青睐您的申请。");
                      }

                      // Reads the row by index, so Rows[0] requires a profile row for sSession.
                      // That row is re-read here, separately from the open reader.
                      DataRow pertb = MyDataSet("select lookcount,status from Person_Basemeans where pname='" + SqlEscape(sSession) + "'", "lookcounttb").Tables[0].Rows[0];
                      lookCount.Text = pertb[0].ToString();
                      str_status = pertb[1].ToString() + "用户";
                      // The status text gets a suffix, so 推荐 becomes 推荐用户. An empty status falls
                      // back to 普通用户.
                      if (string.IsNullOrEmpty(pertb[1].ToString()))
                      {
                          str_status = "普通用户";
                      }

                      // Counts entries that companies sent to this person; the next count uses the
                      // Personfavorite sender value for favourites.
                      DataRow yptb = MyDataSet("select count(id) from Person_YPmanage where PersonSessName='" + SqlEscape(sSession) + "' and whosend='Company'", "ypcounttb").Tables[0].Rows[0];
                      YPcount.Text = yptb[0].ToString();

                      DataRow favotb = MyDataSet("select count(id) from Person_YPmanage where PersonSessName='" + SqlEscape(sSession) + "' and whosend='Personfavorite'", "favocounttb").Tables[0].Rows[0];
                      favorite.Text = favotb[0].ToString();
                  }
              }
          }


          // Runs on every request, postbacks included. It lists up to 14 newest articles outside
          // pid 1 with more than 100 views.
          DataList1.DataSource = MyDataSet("select top 14 * from Article_Content where pid <> 1 and LookCount>100 order by id desc", "Person_ht_news", true).Tables[0].DefaultView;
          DataList1.DataBind();


          // Action=sf writes only the VIP text and ends the response, so the page itself is not
          // rendered.
          if (q("Action") == "sf")
          {
              Response.Write(s_vip); Response.End(); 
          }
          if (q("Action") == "PersonVIP")
          {
              
              string sf; string aphoto;
              sf = As; aphoto = Ap;
              // The photo check compares Ap with nohead.jpg. Ap holds the picture read on this
              // same first GET.
              if (aphoto != "nohead.jpg")
              {
                  // Toggles the status: any value other than 【申请中】 becomes 【申请中】, and 【申请中】 goes
                  // back to 普通. Both branches write the same confirmation message.
                  if (sf != "【申请中】")
                  {
                      MysqlExecute("update Person_Basemeans set status='【申请中】' where pname='" + SqlEscape(sSession) + "'");
                  }
                  else
                  {
                      MysqlExecute("update Person_Basemeans set status='普通' where pname='" + SqlEscape(sSession) + "'");
                  }
                  Response.Write("已发送申请，请等待管理员审核通过。");
                  Response.End();
              }
              else
              {                  
                  Response.Write("您未上传照片，无法申请该项服务。");
                  Response.End();
              }

          }
      }

      /// <summary>
      /// Doubles single quotes for use inside SQL string literals and returns null for null.
      /// </summary>
      private static string SqlEscape(string value)
      {
          return value == null ? null : value.Replace("'", "''");
      }

    }
}
