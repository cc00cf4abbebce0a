/*
 * Answers AJAX calls for person accounts, choosing the work from the value c1.q returns for
 * "action" (or "type" for favorites). The actions cover registration, adding or updating job
 * intentions, password change, interview replies, education history, favorites and status changes.
 * Each branch reports through c1.JsonWrite with 0 for success or -1 with a message. The tests are
 * separate ifs, not else-ifs, so every matching branch runs in order.
 */
using System;
using System.Web;
using BrivaNor.UC.Common;
using LitJson;
using BrivaNor.Code;
using BrivaNor.Model;
using System.Drawing.Imaging;
using BrivaNor.BLL.Person;
using BrivaNor.Model.PersonYPmanage;
using BrivaNor.BLL.PersonYPmanage;

namespace BrivaNor.HTML.ashx
{
    public partial class saveData : IHttpHandler
    {
        /// <summary>
        /// c1 is created with the handler, and IsReusable is false, so each request gets its own
        /// instance.
        /// </summary>
        Class1 c1 = new Class1();
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            if (c1.q("action") == "reg")
            {
                // The body's "param" object holds the personal fields, while the tree and salary
                // IDs sit at the top level of the JSON.
                JsonData jsonData = JsonMapper.ToObject(c1.PostBody());
                JsonData param = jsonData["param"];

                Person_Login login = new Person_Login();
                // Registration goes ahead only when no Person_Login row already has this phone as
                // its username.
                if (login.GetList("username='" + Convert.ToString(param["phone"]).Replace("'", "''") + "'").Tables[0].Rows.Count < 1)
                {
                    // Any exception inside the try, such as a missing key or a bad bool, date or
                    // int, is reported as -1. The three Add calls run in order, so a failure after
                    // the first leaves the earlier records in place.
                    try
                    {
                        login.username = param["phone"].ToString();
                        login.regtime = DateTime.Now;
                        login.status = 0;

                        Person_Basemeans basemeans = new Person_Basemeans();
                        basemeans.PName = param["phone"].ToString();
                        // sex must parse as a bool; "true" maps to "男" and "false" to "女".
                        basemeans.Sex = bool.Parse(param["sex"].ToString()) ? "男" : "女";
                        basemeans.Birthday = DateTime.Parse(param["date"].ToString());
                        basemeans.HuJi = param["address"].ToString();
                        basemeans.XianJuDi = param["address"].ToString();
                        basemeans.IdCode = param["IDCode"].ToString();
                        basemeans.PoliticalLandscapeID = -1;
                        string pic = param["headlogo"].ToString();
                        basemeans.Picture = pic;
                        basemeans.EducationTypeID = -1;
                        basemeans.Lang = "-1";
                        basemeans.Nengli = param["nengli"].ToString();
                        basemeans.WorkYears = 0;
                        basemeans.Workhis = param["workhis"].ToString();
                        basemeans.Address = param["address"].ToString();
                        basemeans.Mobile = param["phone"].ToString();
                        basemeans.Email = param["email"].ToString();

                        WillJob willjob = new WillJob();
                        willjob.PName = param["phone"].ToString();
                        willjob.Jobtype = 1;
                        // fromTreeID fills both NowCityID and WorkCityID. The IDs go through
                        // int.Parse before ToString, so non-numeric input throws.
                        willjob.NowCityID = int.Parse(jsonData["fromTreeID"].ToString());
                        willjob.WorkCityID = int.Parse(jsonData["fromTreeID"].ToString()).ToString();
                        willjob.TradeID = int.Parse(jsonData["tradeTreeID"].ToString()).ToString();
                        willjob.JobID = int.Parse(jsonData["jobtreeID"].ToString()).ToString();
                        willjob.SalaryTypeID = int.Parse(jsonData["gzMoneyID"].ToString());
                        willjob.JobElcet = param["nengli"].ToString();
                        willjob.NeedRoom = bool.Parse(param["room"].ToString());

                        basemeans.Add();
                        willjob.Add();
                        login.Add();

                        c1.JsonWrite(0, "success");
                    }
                    catch
                    {
                        c1.JsonWrite(-1, "好像有什么没填写哦^_^");
                    }
                }
                else
                {
                    c1.JsonWrite(-1, "手机号码已经被注册过了");
                }

            }
            // This branch has no try, so a malformed body or ID throws out of ProcessRequest
            // instead of returning a JSON error.
            if (c1.q("action") == "addqz")
            {
                JsonData jsonData = JsonMapper.ToObject(c1.PostBody());

                WillJob willjob = new WillJob();
                willjob.PName = jsonData["pname"].ToString();
                willjob.Jobtype = 1;
                willjob.NowCityID = int.Parse(jsonData["fromTreeID"].ToString());
                willjob.WorkCityID = int.Parse(jsonData["fromTreeID"].ToString()).ToString();
                willjob.TradeID = int.Parse(jsonData["tradeTreeID"].ToString()).ToString();
                willjob.JobID = int.Parse(jsonData["jobtreeID"].ToString()).ToString();
                willjob.SalaryTypeID = int.Parse(jsonData["gzMoneyID"].ToString());
                willjob.JobElcet = jsonData["param"]["nengli"].ToString();
                willjob.NeedRoom = bool.Parse(jsonData["param"]["room"].ToString());

                // A non-empty id updates that WillJob row; otherwise a new row is added.
                if (!string.IsNullOrEmpty(c1.q("id")))
                {
                    willjob.ID = int.Parse(c1.q("id").ToString());
                    willjob.Update();
                }
                else
                {
                    willjob.Add();
                }
                c1.JsonWrite(0, "success");
            }


            if (c1.q("action") == "editpwd")
            {
                string pwd = c1.q("pwd");
                Person_Login login = new Person_Login(c1.q("PName"));
                // The stored password is the output of c1.md5 for pwd, on the login loaded by
                // PName.
                login.userpwd = c1.md5(pwd);
                login.Update();
                c1.JsonWrite(0, "success");
            }

            if (c1.q("action") == "Person_agree")
            {
                string rBoolen = "";
                try
                {
                    int id = int.Parse(c1.q("id"));
                    // A status of 0 records acceptance (PerCon); any other integer records refusal
                    // (PerRefuse). Parse or ChangeStatus failures return -1 with the exception
                    // message.
                    if (int.Parse(c1.q("status")) == 0)
                    {
                        PersonYPmanage.ChangeStatus(id, BrivaNor.Model.PersonYPmanage.Enums.PersonYPmanageStatus.PerCon);
                        rBoolen = "同意面试完成，请通过联系方式联系企业";
                    }
                    else
                    {
                        PersonYPmanage.ChangeStatus(id, BrivaNor.Model.PersonYPmanage.Enums.PersonYPmanageStatus.PerRefuse);
                        rBoolen = "已拒绝面试";
                    }
                }
                catch (Exception ex)
                {
                    c1.JsonWrite(-1, ex.Message);
                    return;
                }

                c1.JsonWrite(0, rBoolen);
            }

            if (c1.q("action") == "saveEdu")
            {
                Person_Basemeans persone = new Person_Basemeans();
                // The record is loaded by id first, so only Studyhis changes before Update writes
                // it back.
                persone.ID = int.Parse(c1.q("id").ToString());
                persone.GetModel(persone.ID);
                persone.Studyhis = c1.q("edu");
                persone.Update();
                c1.JsonWrite(0, "success");
            }

            // This branch is keyed by "type", not "action". A favorite is a duplicate when the
            // same PostID and PersonSessName already exist.
            if (c1.q("type") == "favorite")
            {
                Person_YPmanage myfaver = new Person_YPmanage();
                JsonData jsonData = JsonMapper.ToObject(c1.PostBody());
                JsonData PostID = jsonData["postID"];
                JsonData Company = jsonData["qyName"];
                JsonData PersonSessName = jsonData["userName"];

                if (myfaver.GetList(" PostID='" + Convert.ToString(PostID).Replace("'", "''") + "' and PersonSessName='" + Convert.ToString(PersonSessName).Replace("'", "''") + "'").Tables[0].Rows.Count > 0)
                {
                    c1.JsonWrite(-1, "您已经收藏过了");
                }
                else
                {
                    myfaver.whosend = "Personfavorite";
                    myfaver.PersonSessName = PersonSessName.ToString();
                    myfaver.PostID = int.Parse(PostID.ToString());
                    myfaver.CompanySessName = Company.ToString();
                    myfaver.Add();

                    c1.JsonWrite(0, "收藏完成");
                }
            }

            if (c1.q("action") == "del_shoucang")
            {
                JsonData data = JsonMapper.ToObject(c1.PostBody());
                JsonData jsonData = data["arr"];
                Person_YPmanage myfaver = new Person_YPmanage();
                // Each element of "arr" is parsed as an id and deleted. An empty array still
                // reports success.
                for (int i = 0; i < jsonData.Count; i++)
                {
                    myfaver.Delete(int.Parse(jsonData[i].ToString()));
                }
                c1.JsonWrite(0, "删除成功");
            }

            if (c1.q("action") == "changeStatus")
            {
                string id = c1.q("uID");
                string statusVal = c1.q("val");
                Person_Basemeans means = new Person_Basemeans();
                // The record is loaded by uID, then only Status is replaced with the parsed val.
                means.ID = int.Parse(id);
                means.GetModel(means.ID);
                means.Status = int.Parse(statusVal);
                means.Update();
                c1.JsonWrite(0, "success");
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
