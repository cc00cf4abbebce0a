using System;
using System.Web;
using LitJson;
using System.Security.Cryptography;
using ThoughtWorks.QRCode.Codec;
using BrivaNor.BLL.Person;
using System.Data;

namespace BrivaNor.HTML.ashx
{
    public class saveData : IHttpHandler
    {
        Class1 c1 = new Class1();
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            if (c1.q("action") == "reg")
            {
                string msg = "";
                string res = "0";
                var formStr = context.Server.UrlDecode(context.Request.Form.ToString());
                JsonData s = JsonMapper.ToObject(formStr);//解析json字符串
                JsonData param = s["param"];

                //判断手机号是否已经被注册过了
                BrivaNor.Code.Person_Login login = new BrivaNor.Code.Person_Login();
                if (login.GetList("username='" + SqlText(param["phone"]) + "'").Tables[0].Rows.Count < 1)
                {
                    try
                    {
                        login.username = param["phone"].ToString();
                        login.regtime = DateTime.Now;
                        login.status = 0;
                        //开始添加三项表数据，基本信息，求职意向，账户信息
                        //添加基本数据
                        BrivaNor.Code.Person_Basemeans baseMeans = new BrivaNor.Code.Person_Basemeans();
                        baseMeans.PName = param["phone"].ToString();//用户名
                        baseMeans.Sex = bool.Parse(param["sex"].ToString()) == true ? "男" : "女";//性别
                        baseMeans.Birthday = DateTime.Parse(param["date"].ToString());//出生日期
                        baseMeans.HuJi = param["address"].ToString();//户籍地址
                        baseMeans.XianJuDi = param["address"].ToString();//居住地
                        baseMeans.IdCode = param["IDCode"].ToString();
                        baseMeans.PoliticalLandscapeID = -1;
                        string imgBase = param["headlogo"].ToString();
                        baseMeans.Picture = imgBase;//头像
                        baseMeans.EducationTypeID = -1;//学历
                        baseMeans.Lang = "-1";
                        baseMeans.Nengli = param["nengli"].ToString();
                        baseMeans.WorkYears = 0;
                        baseMeans.Workhis = param["workhis"].ToString();
                        baseMeans.Address = param["address"].ToString();
                        baseMeans.Mobile = param["phone"].ToString();
                        baseMeans.Email = param["email"].ToString();

                        //添加求职意向
                        BrivaNor.Code.WillJob willJob = new BrivaNor.Code.WillJob();
                        willJob.PName = param["phone"].ToString();
                        willJob.Jobtype = 1;//全职
                        willJob.NowCityID = int.Parse(s["fromTreeID"].ToString());//现工作地
                        willJob.WorkCityID = int.Parse(s["fromTreeID"].ToString());//工作地
                        willJob.TradeID = int.Parse(s["tradeTreeID"].ToString());//行业
                        willJob.JobID = int.Parse(s["jobtreeID"].ToString());//期望职位
                        willJob.SalaryTypeID = int.Parse(s["gzMoneyID"].ToString());//期望薪资
                        willJob.JobElcet = param["nengli"].ToString();//专业技能
                        willJob.NeedRoom = bool.Parse(param["room"].ToString());
                        login.Add();
                        baseMeans.Add();
                        willJob.Add();
                        msg = "success";
                    }
                    catch (Exception ex)
                    {
                        msg = ex.Message;
                        res = "-1";
                    }
                    c1.JsonWrite(int.Parse(res), msg);
                }
                else {
                    c1.JsonWrite(-1, "手机号码已经被注册过了");
                }
                

            }

            //保存求职意向
            if (c1.q("action") == "addqz")
            {
                var formStr = context.Server.UrlDecode(context.Request.Form.ToString());
                JsonData s = JsonMapper.ToObject(formStr);//解析json字符串
                //添加求职意向
                BrivaNor.Code.WillJob willJob = new BrivaNor.Code.WillJob();
                willJob.PName = s["pname"].ToString();
                willJob.Jobtype = 1;//全职
                willJob.NowCityID = int.Parse(s["fromTreeID"].ToString());//现工作地
                willJob.WorkCityID = int.Parse(s["fromTreeID"].ToString());//工作地
                willJob.TradeID = int.Parse(s["tradeTreeID"].ToString());//行业
                willJob.JobID = int.Parse(s["jobtreeID"].ToString());//期望职位
                willJob.SalaryTypeID = int.Parse(s["gzMoneyID"].ToString());//期望薪资
                willJob.JobElcet = s["param"]["nengli"].ToString();//专业技能
                willJob.NeedRoom = bool.Parse(s["param"]["room"].ToString());
                if (!string.IsNullOrEmpty(c1.q("id"))) {
                    willJob.ID = int.Parse(c1.q("id").ToString());
                    willJob.Update();
                } else {
                    willJob.Add();
                }
               
                c1.JsonWrite(0,"success");
            }



            if (c1.q("action") == "editpwd")
            {
                //修改密码
                string pwd = c1.q("pwd");
                string pname = c1.q("PName");
                var login = new BrivaNor.Code.Person_Login(pname);
                login.userpwd = c1.md5(pwd);
                login.Update();
                c1.JsonWrite(0, "success");
            }

            if (c1.q("action") == "Person_agree") {
                var msg = "";
                try
                {
                    int id = int.Parse(c1.q("id"));
                    int status = int.Parse(c1.q("status"));
                    if (status == 0)
                    {
                        BrivaNor.BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, BrivaNor.Model.PersonYPmanage.Enums.PersonYPmanageStatus.人才回复面试完成);
                        msg = "同意面试完成，请通过联系方式联系企业";
                    }
                    else {
                        BrivaNor.BLL.PersonYPmanage.PersonYPmanage.ChangeStatus(id, BrivaNor.Model.PersonYPmanage.Enums.PersonYPmanageStatus.人才回复拒绝面试);
                        msg = "已拒绝面试";
                    }
                }
                catch (Exception ex) {
                    msg = ex.Message;
                }
                c1.JsonWrite(0, msg);
            }


            if (c1.q("action") == "saveEdu")
            {
                BrivaNor.Code.Person_Basemeans baseMeans = new BrivaNor.Code.Person_Basemeans();
                baseMeans.ID = int.Parse(c1.q("id").ToString());
                baseMeans.GetModel(baseMeans.ID);
                baseMeans.Studyhis = c1.q("edu");
                baseMeans.Update();
                c1.JsonWrite(0, "success");
            }

            if (c1.q("type") == "favorite")
            {
                BrivaNor.Code.Person_YPmanage person_YPmanage = new BrivaNor.Code.Person_YPmanage();
                var formStr = context.Server.UrlDecode(context.Request.Form.ToString());
                JsonData s = JsonMapper.ToObject(formStr);//解析json字符串
                JsonData postID = s["postID"];
                JsonData qyName = s["qyName"];
                JsonData userName = s["userName"];

                DataTable dt = person_YPmanage.GetList(" PostID='"+SqlText(postID)+"' and PersonSessName='"+ SqlText(userName) + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    c1.JsonWrite(-1, "您已经收藏过了");
                }
                else {
                    person_YPmanage.whosend = "Personfavorite";
                    person_YPmanage.PersonSessName = userName.ToString();
                    person_YPmanage.PostID = int.Parse(postID.ToString()) ;
                    person_YPmanage.CompanySessName = qyName.ToString();
                    person_YPmanage.Add();
                    c1.JsonWrite(0, "收藏完成");
                }
            }

            //投递简历
            if (c1.q("action") == "toudijianli")
            {
                var formStr = context.Server.UrlDecode(context.Request.Form.ToString());
                JsonData s = JsonMapper.ToObject(formStr);//解析json字符串
                BrivaNor.Code.Person_YPmanage manage = new BrivaNor.Code.Person_YPmanage();
                manage.PersonSessName = s["pname"].ToString();
                manage.PostID = int.Parse(s["postID"].ToString());
                manage.CompanySessName = s["qyName"].ToString();
                manage.whosend = "Person";
                DataTable dt = manage.GetList("PostID='" + manage.PostID + "' and PersonSessName='" + SqlText(manage.PersonSessName) + "' and CompanySessName='" + SqlText(manage.CompanySessName)+ "' and whosend='Person'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    c1.JsonWrite(-1, "已经有数据了");
                }
                else {
                    manage.Add();
                    c1.JsonWrite(0,"投递成功");
                }
            }

            //删除收藏夹
            if (c1.q("action") == "del_shoucang")
            {
                var formStr = context.Server.UrlDecode(context.Request.Form.ToString());
                JsonData s = JsonMapper.ToObject(formStr);//解析json字符串
                JsonData arr = s["arr"];
                BrivaNor.Code.Person_YPmanage manage = new BrivaNor.Code.Person_YPmanage();
                for (int i = 0; i < arr.Count; i++)
                {
                    manage.Delete(int.Parse(arr[i].ToString()));
                }
                c1.JsonWrite(0,"删除成功");
            }

            if (c1.q("action") == "changeStatus")
            {
                var uId = c1.q("uID");
                var val = c1.q("val");

                //修改人才状态
                BrivaNor.Code.Person_Basemeans baseMeans = new BrivaNor.Code.Person_Basemeans();
                baseMeans.ID = int.Parse(uId);
                baseMeans.GetModel(baseMeans.ID);
                baseMeans.Status = int.Parse(val);
                baseMeans.Update();
                c1.JsonWrite(0, "success");
            }

        }

        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
