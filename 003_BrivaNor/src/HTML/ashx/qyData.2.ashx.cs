using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using BrivaNor.DAL.Basic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BrivaNor.DAL.Company;
using BrivaNor.BLL.Company;
using LitJson;
using BrivaNor.DAL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage;
using System.Data.Common;
using BrivaNor.BLL.PersonYPmanage;
using BrivaNor.Model.PersonYPmanage.Enums;
using BrivaNor.Model.PersonYPmanage.Models;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Domain;
using Aop.Api.Response;

namespace BrivaNor.HTML.ashx {
    /// <summary>
    /// qyData 的摘要说明
    /// </summary>
    public class qyData : IHttpHandler {
        Class1 c1 = new Class1();

        private static string SqlText(string value) {
            return value == null ? "" : value.Replace("'", "''");
        }

       public void ProcessRequest(HttpContext context) {
            context.Response.ContentType = "text/plain";

            #region 紧急职位
            if (c1.q("action")=="urgentzw") {
                string sql = "select top 30 a.id, a.zpzw, a.overtime, cb.qyname, cb.pname, cb.qyimg, city.name as city, st.name as money from invite_info a left join FromTree city on a.zpfromid=city.id " +
                    " left join Company_Basemeans cb on cb.pname=a.qyname left join SalaryType st on st.id=a.SalaryTypeID " +
                    " where a.urgent=" + PubConstant.QYOpenFeature.Wap_zw_jj.GetHashCode();
                DataTable jjdt = DbHelper.ExecuteTable(sql);
                JsonData jjjson = new JsonData();
                foreach (DataRow dr in jjdt.Rows) {
                    JsonData jd = new JsonData();
                    foreach (DataColumn d in jjdt.Columns) {
                        jd[d.ColumnName] = dr[d.ColumnName].ToString();
                    }
                    jd["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    jd["overtime"] = DateTime.Parse(dr["overtime"].ToString()).ToShortDateString();
                    jjjson.Add(jd);
                }
                c1.JsonWrite(0, jjjson);
            }
            #endregion

            #region 置顶职位
            if (c1.q("action")=="heightzw") {
                string sql = "select top 50 a.id, a.zpzw, a.overtime, cb.qyname, cb.pname, cb.qyimg, city.name as city, st.name as money from invite_info a left join FromTree city on a.zpfromid=city.id " +
                    " left join Company_Basemeans cb on cb.pname=a.qyname left join SalaryType st on st.id=a.SalaryTypeID " +
                    " where a.height=" + PubConstant.QYOpenFeature.Wap_zw_jj.GetHashCode();
                DataTable Heightdt = DbHelper.ExecuteTable(sql);
                JsonData Heightjson = new JsonData();
                foreach (DataRow dr in Heightdt.Rows) {
                    JsonData jd = new JsonData();
                    foreach (DataColumn d in Heightdt.Columns) {
                        jd[d.ColumnName] = dr[d.ColumnName].ToString();
                    }
                    jd["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    jd["overtime"] = DateTime.Parse(dr["overtime"].ToString()).ToShortDateString();
                    Heightjson.Add(jd);
                }
                c1.JsonWrite(0, Heightjson);
            }
            #endregion

            #region 热门职位
            if (c1.q("action")=="hotzw") {
                string sql = "select top 50 a.id, a.zpzw, a.overtime, cb.qyname, cb.pname, cb.qyimg, city.name as city, st.name as money from invite_info a left join FromTree city on a.zpfromid=city.id " +
                    " left join Company_Basemeans cb on cb.pname=a.qyname left join SalaryType st on st.id=a.SalaryTypeID " +
                    " order by lookcount desc";
                DataTable Hotdt = DbHelper.ExecuteTable(sql);
                JsonData Hotjson = new JsonData();
                foreach (DataRow dr in Hotdt.Rows) {
                    JsonData jd = new JsonData();
                    foreach (DataColumn d in Hotdt.Columns) {
                        jd[d.ColumnName] = dr[d.ColumnName].ToString();
                    }
                    jd["Logo"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    jd["overtime"] = DateTime.Parse(dr["overtime"].ToString()).ToShortDateString();
                    Hotjson.Add(jd);
                }
                c1.JsonWrite(0, Hotjson);
            }
            #endregion

            #region 支付宝

            if (c1.q("action")=="alipay") {
                string charset = "utf-8";//字符编码格式  目前支持 gbk 或 utf-8
                string serverUrl = "https://openapi.alipay.com/gateway.do"; //正式环境公式密钥
                string app_id = "";//appid - 来源 沙箱环境（https://openhome.alipay.com/platform/appDaily.htm?tab=info）
                string private_key = "私钥字符串拷过来";//app_private_key.pem中的除去BEGIN RSA PRIVATE KEY和END RSA PRIVATE KEY内容
                string alipay_public_key = "z支付宝公钥拷贝过来";//直接拷贝支付宝公钥值  沙箱环境（https://openhome.alipay.com/platform/keyManage.htm?keyType=partner）
                IAopClient client = new DefaultAopClient(serverUrl, app_id, private_key, "json", "1.0", "RSA2", alipay_public_key, charset, false);
                AlipayTradeAppPayRequest request = new AlipayTradeAppPayRequest();//创建API对应的request类
                AlipayTradeAppPayModel model = new AlipayTradeAppPayModel();//SDK已经封装掉了公共参数，这里只需要传入业务参数

                model.Body = "我是测试数据";//商品信息
                model.Subject = "App支付测试DoNet";//订单标题
                model.TotalAmount = "0.01";//订单总金额
                model.ProductCode = "QUICK_MSECURITY_PAY";//产品码
                model.OutTradeNo = "20170216test01";//商户订单号
                model.TimeoutExpress = "30m";//超时时间
                request.SetBizModel(model);//将业务数据传入接口
                request.SetNotifyUrl("外网商户可以访问的异步地址");//回调地址
                AlipayTradeAppPayResponse response = client.SdkExecute(request);//这里和普通的接口调用不同，使用的是sdkExecute
                c1.JsonWrite(0, System.Web.HttpUtility.HtmlEncode(response.Body));
            }
            #endregion

            #region 展示公司职位
            if (c1.q("action")=="showCompany") {
                string sql = "select a.qyname, info.zpzw, info.zprs, f.Name as diqu, a.qyjj, info.zpother, a.qyimg, " +
                    " ct.name as CompanyTypeName, a.bztx, info.qylxfs, info.zpman, info.zpmobile, ex.Name as gzyj, " +
                    " edu.Name as xueli, salary.name as money, size.name as qySize  from Company_Basemeans a " +
                    " left join Invite_Info info on (a.pname = info.qyname) " +
                    " left join SalaryType salary on (salary.id=info.SalaryTypeID) " +
                    " left join FromTree f on (f.id = info.zpfromid) " +
                    " left join EducationType edu on (edu.id=info.EducationTypeID) " +
                    " left join ExperienceType ex on(ex.ID = info.ExperienceID) " +
                    " left join CompanySizeType size on (size.id=a.CompanySizeTypeID) " +
                    " left join CompanyType ct on ct.id = a.CompanyTypeID";
                if (c1.q("pid")=="0") {
                    sql += " where a.pname='" + SqlText(c1.q("pname")) + "'";
                } else {
                    sql += " where info.id = '" + SqlText(c1.q("pid")) + "'";
                }


                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData js = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData jd = new JsonData();
                    jd["qyname"] = dr["qyname"].ToString();
                    jd["qyimg"] = BrivaNor.BLL.Company.FileManage.ShowLogo(dr["qyimg"].ToString(), 1);
                    jd["diqu"] = dr["diqu"].ToString();
                    jd["qyjj"] = dr["qyjj"].ToString();
                    jd["bztx"] = dr["bztx"].ToString();
                    jd["money"] = dr["money"].ToString();
                    jd["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    jd["zpzw"] = dr["zpzw"].ToString();
                    jd["zprs"] = dr["zprs"].ToString();
                    jd["zpother"] = dr["zpother"].ToString().Replace("\r", "<br />");
                    jd["zpman"] = dr["zpman"].ToString();
                    jd["zpmobile"] = dr["zpmobile"].ToString();
                    jd["qylxfs"] = dr["qylxfs"].ToString();

                    jd["gzyj"] = dr["gzyj"].ToString();
                    jd["xueli"] = dr["xueli"].ToString();

                    jd["CompanyTypeName"] = dr["CompanyTypeName"].ToString();
                    jd["qySize"] = dr["qySize"].ToString();
                    js.Add(jd);
                }

                c1.JsonWrite(0, js);
            }
            #endregion

            #region 显示职位
            if (c1.q("action")=="zwList") {
                string sql = "select info.*, s.Name as Money, f.name as city, edu.Name as xueli, ex.name as gzjy, cb.qyimg, job.name as jobname " +
                    " from invite_info info left join SalaryType s on (s.id=info.SalaryTypeID) " +
                    " left join company_basemeans cb on (cb.pname=info.qyname) " +
                    " left join FromTree f on (f.id = info.zpfromid) " +
                    " left join EducationType edu on (edu.id=info.EducationTypeID) " +
                    " left join ExperienceType ex on(ex.ID = info.ExperienceID) " +
                    " left join JobTree job on (job.id=info.zpzwid)" +
                    " where info.qyname='" + SqlText(c1.q("pname")) + "'";
                DataTable dt = c1.MyDataSet(sql, "showCompany").Tables[0];
                JsonData js = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData jd = new JsonData();
                    foreach (DataColumn d in dt.Columns) {
                        jd[d.ColumnName] = dr[d.ColumnName].ToString();
                    }
                    js.Add(jd);
                }

                c1.JsonWrite(0, js);
            }
            #endregion

            #region 投递职位
            if (c1.q("action")=="getPersonYP") {
                string sql = @"select yp.*, cb.qylxr, cb.id as qyid, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime from Person_YPmanage yp join Company_Basemeans cb on (cb.pname=yp.companySessName) where yp.PersonSessName='" + SqlText(c1.q("pname")) + "' and yp.WhoSend ='Company' and yp.isPast=" + YP_isPast.Cdl.GetHashCode();

                DataTable dt = c1.MyDataSet(sql, "personYP").Tables[0];
                JsonData js = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData jd = new JsonData();
                    jd["id"] = dr["id"].ToString();
                    jd["qyid"] = dr["qyid"].ToString();
                    jd["pname"] = dr["pname"].ToString();
                    jd["whosend"] = dr["whosend"].ToString();
                    jd["isPast"] = dr["isPast"].ToString();
                    jd["qyname"] = dr["qyname"].ToString();
                    jd["qydizhi"] = dr["qydizhi"].ToString();
                    jd["qylxmobile"] = dr["qylxmobile"].ToString();
                    jd["bztx"] = dr["bztx"].ToString();
                    jd["qyemail"] = dr["qyemail"].ToString();
                    jd["addtime"] = dr["addtime"].ToString();
                    jd["qylxr"] = dr["qylxr"].ToString();
                    js.Add(jd);
                }

                c1.JsonWrite(0, js);
            }

            if (c1.q("action")=="getPersonYP_send") {
                string sql = @"select yp.*, cb.qylxr, cb.qyname, cb.pname, cb.qydizhi, cb.qylxmobile, cb.bztx, cb.qyemail, yp.addtime, info.zpzwid, info.zpzw, info.id as infoid from Person_YPmanage yp inner join Company_Basemeans cb on (cb.pname=yp.companySessName) inner join invite_info info on (info.id=yp.PostID)  where yp.PersonSessName='" + SqlText(c1.q("pname")) + "' and yp.WhoSend ='Person'";

                DataTable dt = c1.MyDataSet(sql, "personYP").Tables[0];
                JsonData js = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData jd = new JsonData();
                    foreach (DataColumn d in dt.Columns) {
                        jd[d.ColumnName] = dr[d.ColumnName].ToString();
                    }
                    js.Add(jd);
                }

                c1.JsonWrite(0, js);
            }
            #endregion

            #region 收藏的简历
            if (c1.q("action")=="shoucang") {
                SearchKey key = new SearchKey();
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                key.PersonPName = jd["_user"].ToString();
                key.WhoSend = WhoSendType.Companyfavorite;

                DataTable dt = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.GetData(key, 100);


                JsonData json = new JsonData();
                if (dt.Rows.Count > 0) {
                    foreach (DataRow dr in dt.Rows) {
                        JsonData job = new JsonData();

                        foreach (DataColumn d in dt.Columns) {
                            job[d.ColumnName] = dr[d.ColumnName].ToString();
                        }
                        job["postid"] = dr["postid"].ToString();
                        job["postname"] = dr["postname"].ToString();
                        job["companyName"] = dr["companypname"].ToString();
                        job["addtime"] = dr["addtime"].ToString();
                        json.Add(job);
                    }
                    c1.JsonWrite(0, json);
                } else {
                    c1.JsonWrite(-1, "");
                }


            }


            #endregion

            #region 留言
            if (c1.q("action")=="guestbookStatus") {
                string pname = c1.q("pname");
                bool status = bool.Parse(c1.q("status"));
                BrivaNor.BLL.Company.Company.OpenGuestBook(pname, status);
                c1.JsonWrite(0, status ? "已打开留言功能" : "已关闭留言功能");
            }

            if (c1.q("action")=="showGuestBook") {
                DataTable dt = DbHelper.ExecuteTable(CommandType.Text, "select a.*, job.zpzw, p.RealName from  " +
                    " GuestBook a  join Company_Basemeans c on c.pname=a.qyname " +
                    " join Person_Basemeans p on p.pname=a.username " +
                    " left join Invite_Info job on job.id=a.PostID" +
                    " where a.qyname='" + SqlText(c1.q("pname")) + "'");

                if (dt.Rows.Count > 0) {
                    JsonData jd = new JsonData();
                    foreach (DataRow dr in dt.Rows) {
                        JsonData jt = new JsonData();
                        foreach (DataColumn d in dt.Columns) {
                            jt[d.ColumnName] = dr[d.ColumnName].ToString();
                        }
                        jd.Add(jt);
                    }
                    c1.JsonWrite(0, jd);
                } else {
                    c1.JsonWrite(-1, "nodata");
                }
            }

            if (c1.q("action")=="submitGuestBook") {
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(c1.MyFormatstr(context.Request.Form.ToString())));
                string id = c1.MyFormatstr(jd["id"].ToString());
                string huifu = c1.MyFormatstr(jd["huifu"].ToString());
                DbHelper.ExecuteNonQuery("update GuestBook set huifu='" + SqlText(huifu) + "' where id=" + int.Parse(id));
                c1.JsonWrite(0, "已回复对方");
            }
            #endregion

            #region 登录
            if (c1.q("action")=="qylogin") {
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                string Uname = c1.MyFormatstr(jd["uname"].ToString());
                string pwd = c1.md5(jd["pwd"].ToString());
                string sqlUname = SqlText(Uname);


                Code.Company_Login cl = new Code.Company_Login();
                DataTable dt = cl.GetList("qyname='" + sqlUname + "' and qypwd='" + pwd + "'").Tables[0];
                if (dt.Rows.Count > 0) {


                    string tsql = "select top 1 cb.qyimg, cl.baoTimeType, cl.serverTime, cb.qyname, " +
                                 "isnull(cb.qylookcount,0) as qylookcount, " +
                                 "cb.qylxmobile, cb.bztx, cb.yyzz, " +
                                 "isnull(gold.RemainAmount,0) as yuer from Company_Login cl  " +
                                 "join Company_Basemeans cb on (cl.qyname=cb.pname) " +
                                 "left join Qygoldmanage as gold on (cb.pname=gold.qyname) " +
                                 "where cl.qyname='" + sqlUname + "' order by gold.id desc;" +
                                //发布中
                                 "select top 1 (select count(*) from invite_info where qyname='" + sqlUname + "');" +
                                 "select count(id) from Person_YPmanage where CompanySessName='" + sqlUname + "' and whosend='Person';" +
                                 "select count(id) from Person_YPmanage where CompanySessName='" + sqlUname + "' and whosend='Company';" +
                                 "select count(id) from Person_YPmanage where CompanySessName='" + sqlUname + "' and whosend='Companyfavorite'";
                    DataSet set = c1.MyDataSet(tsql, "tb1");
                    int postNum = Convert.ToInt32(set.Tables[1].Rows[0][0]);
                    int applyJobNum = Convert.ToInt32(set.Tables[2].Rows[0][0]);
                    int InvitationNum = Convert.ToInt32(set.Tables[3].Rows[0][0]);
                    int FavoriteResumes = Convert.ToInt32(set.Tables[4].Rows[0][0]);

                    JsonData json = new JsonData();
                    foreach (DataRow dr in set.Tables[0].Rows) {
                        JsonData js = new JsonData();
                        js["pname"] = Uname;
                        js["PostNum"] = postNum;
                        js["ApplyJobNum"] = applyJobNum;
                        js["InvitationNum"] = InvitationNum;
                        js["FavoriteResumes"] = FavoriteResumes;
                        js["qyname"] = dr["qyname"].ToString();
                        js["look"] = dr["qylookcount"].ToString();
                        js["mobile"] = dr["qylxmobile"].ToString();
                        js["fuli"] = "没任何福利";
                        string str = dr["bztx"].ToString();
                        if (!string.IsNullOrEmpty(str)) {
                            String[] strArr1 = str.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            js["fuli"] = string.Join(",", strArr1);
                        }
                        js["baoTimeType"] = dr["baoTimeType"].ToString();
                        js["serverTime"] = dr["serverTime"].ToString();
                        js["yuer"] = dr["yuer"].ToString();
                        js["qyimg"] = dr["qyimg"].ToString();
                        js["yyzz"] = dr["yyzz"].ToString();
                        json.Add(js);
                    }
                    c1.JsonWrite(0, json);
                } else {
                    c1.JsonWrite(-1, "没有该用户");
                }

            }
            #endregion




            #region 关于我们
            if (c1.q("action")=="aboutMe") {
                DataTable dt = DbHelper.ExecuteTable("select help from PageAbout");
                JsonData json = new JsonData();
                foreach (DataRow dr in dt.Rows) {
                    JsonData js = new JsonData();
                    foreach (DataColumn d in dt.Columns) {
                        js[d.ColumnName] = dr[d.ColumnName].ToString();
                    }
                    json.Add(js);
                }
                c1.JsonWrite(0, json);
            }
            #endregion

            #region 发布职位
            if (c1.q("action")=="addzw") {
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                string id = jd["id"].ToString();
                JsonData param = jd["param"];
                string pname = jd["pname"].ToString();

                Code.Invite_Info idf = new Code.Invite_Info();
                idf.zpzwid = param["jobTreeID"].ToString();
                idf.zpzw = param["zpzw"].ToString();
                idf.gztype = 1;
                idf.zprs = int.Parse(param["num"].ToString());
                idf.zpsex = "不限";
                idf.zpminyear = int.Parse(param["minYear"].ToString());
                idf.zpmaxyear = int.Parse(param["maxYear"].ToString());
                idf.zpzy = "";
                idf.zpxl = 0;
                idf.gzyear = 0;
                idf.langid = "1";
                idf.langlevel = "一般";
                idf.zpzz = 3;
                idf.zpfromid = param["fromTreeID"].ToString();
                idf.zpday = 10;
                idf.zpother = param["zpother"].ToString();
                idf.zpman = param["lxr"].ToString();
                idf.zpmobile = param["phone"].ToString();
                idf.zpemail = param["email"].ToString();
                idf.qylxfs = param["address"].ToString();
                idf.qyname = pname;
                idf.lookcount = "1";

                idf.urgent = 0;
                idf.hot = 0;
                idf.height = 0;
                idf.bumen = "人事部";

                idf.EducationTypeID = int.Parse(param["xueliID"].ToString());
                idf.ExperienceID = int.Parse(param["expID"].ToString());
                idf.SalaryTypeID = int.Parse(param["gzMoneyID"].ToString());



                idf.uptime = idf.overtime = idf.addtime = DateTime.Now;
                //添加职位
                if (id=="-1") {
                    idf.Add();
                    c1.JsonWrite(0, "添加完成");
                }
                //修改职位
                else {
                    idf.id = int.Parse(id);
                    idf.Update();
                    c1.JsonWrite(0, "修改完成");
                }

            }

            #endregion

            #region 删除职位
            if (c1.q("action")=="delzw") {
                string id = c1.q("id");
                Post.Delete(int.Parse(id));
                c1.JsonWrite(0, "success");
            }
            #endregion


            #region 关于面试
            if (c1.q("action")=="applyjob") {
                string qyname = c1.q("qyname");
                //选择对象
                SearchKey key = new SearchKey();
                key.CompanyPName = qyname;
                key.WhoSend = WhoSendType.Person;

                string sql5 = "select a.id, p.id as PersonId, a.PersonSessName as PersonPName, " +
                " p.RealName as PersonName,  a.AddTime, a.CompanySessName as CompanyPName,  c.qyname as CompanyName,  a.whosend, " +
                 "isnull(a.PersonMsg,'-') as PersonMsg, isnull(a.CompanyMsg,'-') as CompanyMsg," +
                " a.willJobID,  a.PostID,isnull(j.zpzw,'') as PostName, salary.name as money, p.sex, a.isPast " +
                " from Person_YPmanage a  inner join Person_Basemeans p on p.pname=a.PersonSessName " +
                " inner join Company_Basemeans c on c.pname=a.CompanySessName " +
                " left join Invite_Info j on j.id=a.postid left join SalaryType salary on salary.id=j.SalaryTypeID " +
                " where  CompanySessName='" + SqlText(qyname) + "'";
                if (!string.IsNullOrEmpty(c1.q("filter"))) {
                    string f = c1.q("filter");
                    switch (f) {
                        case "0":
                            sql5 += " and a.whosend='Person' and a.isPast=-1"; break;
                        case "1": sql5 += " and a.whosend='Company' and a.isPast=" + YP_isPast.mssq.GetHashCode(); break;
                        case "2": sql5 += " and a.whosend='Company' and a.isPast=" + YP_isPast.jjtd.GetHashCode(); break;
                    }
                }
                sql5 += " order by a.id desc";
                DataTable statusdt = DbHelper.ExecuteTable(sql5);
                JsonData json = c1.JsonDataForDataTable(statusdt);
                c1.JsonWrite(0, json);
            }

            //同意面试
            if (c1.q("action")=="sendYP") {
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                int Id = int.Parse(c1.q("id"));
                string qyname = c1.MyFormatstr(jd["qyName"].ToString());
                Code.Person_YPmanage py = new Code.Person_YPmanage(Id);
                string str = qyname + "已经通过了您的面试申请" + "<br>面试时间：" + jd["Param"]["date"] + "，" + "<br>面试地点" + jd["Param"]["msaddress"] + "，<br>其他注意事项：" + jd["Param"]["CompanyMsg"] + "，请及时参加面试。";
                py.CompanyMsg = str;
                py.whosend = "Company";
                py.isPast = YP_isPast.mssq.GetHashCode();
                py.Update();
                c1.JsonWrite(0, "success");
            }
            //拒绝面试
            if (c1.q("action")=="sendYP_no") {
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                int Id = int.Parse(c1.q("id"));
                string qyname = c1.MyFormatstr(c1.q("qyname"));
                Code.Person_YPmanage py = new Code.Person_YPmanage(Id);
                string str = qyname + "因为岗位已满，暂时拒绝了您的简历";
                py.CompanyMsg = str;
                py.whosend = "Company";
                py.isPast = YP_isPast.jjtd.GetHashCode();
                py.Update();
                c1.JsonWrite(0, "success");
            }

            #endregion
            if (c1.q("action")=="qyshoucang") {
                JsonData jd = JsonMapper.ToObject(c1.MyFormatstr(context.Server.UrlDecode(context.Request.Form.ToString())));
                string willjobID = jd["willjobID"].ToString();
                string pname = jd["pname"].ToString();
                string qyname = jd["qyname"].ToString();
                Code.Person_YPmanage py = new Code.Person_YPmanage();
                DataTable dt = py.GetList("willjobID=" + int.Parse(willjobID)).Tables[0];
                if (dt.Rows.Count==0) {
                    py.WillJobID = int.Parse(willjobID);
                    py.PersonSessName = pname;
                    py.PostID = -1;
                    py.AddTime = DateTime.Now;
                    py.CompanySessName = qyname;
                    py.whosend = "Companyfavorite";
                    py.isPast = -1;
                    py.Add();
                    c1.JsonWrite(0, "收藏成功");
                } else {
                    c1.JsonWrite(0, "已经收藏过了");
                }
            }


            #region 侧边栏里公司收藏的简历
            if (c1.q("action")=="Companyfavorite") {
                SearchKey key = new SearchKey();
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));

                string sql = " select yp.id, r.ID as ResumeID, isnull(p.Sex,'') as Sex, p.RealName, isnull(p.School,'') as School, " +
                        "isnull(p.Picture,'') as Picture, isnull(p.WorkYears,'') as WorkYears, " +
                            "case " +
                            "when p.Birthday is null then '' " +
                            "else DATEDIFF(yy,p.Birthday,getdate()) end as Age, " +
                        "r.PName, isnull(p.Professional,'') as Professional, r.Jobtype as JobTypeID, " +
                        "r.WorkCityID , isnull(wcp.name,'')+isnull(wc.name,'') as WorkCityName, " +
                        "r.JobID as JobTreeID, isnull(jt.Name,'') as JobTreeName, r.SalaryTypeID, isnull(st.name,'') as SalaryTypeName, " +
                        "p.EducationTypeID, isnull(et.name,'') as EducationTypeName , p.WorkYears as ExperienceID,  " +
                        "isnull(ex.name,'') as ExperienceName , r.TradeID, isnull(tr.name,'') as TradeName , " +
                        "r.[Status], r.AddTime, r.LatestUpdate, r.JobAsk,  p.studyhis, p.nengli, p.workhis, " +
                        "p.mobile, p.Email, CanStatus.name as StatusName,  r.JobElcet,  r.DefaultResume ," +
                        "cast(r.Jobelcet as nvarchar(200)) as Description";
                string from = " from WillJob r  inner join Person_Basemeans p on p.pname=r.pname  " +
                "left join FromTree wc on wc.id=r.WorkCityID  " +
                "left join FromTree wcp on wc.pid=wcp.id  " +
                "left join JobTree jt on jt.id=r.JobID  " +
                "left join SalaryType st on st.id=r.SalaryTypeID  " +
                "left join EducationType et on et.id=p.EducationTypeID  " +
                "left join ExperienceType ex on ex.id=p.WorkYears  " +
                "left join TradeTree tr on tr.id=r.TradeID  " +
                "left join CanGoWorkStatus CanStatus on CanStatus.CanGoWorkStatus_ID=r.CanGoWorkStatus" +
                " left join Person_YPmanage yp on (yp.willjobID = r.id)";
                string where = " where CompanySessName='" + SqlText(jd["_user"].ToString()) + "' and whosend='Companyfavorite'";


                DataTable dt = DbHelper.ExecuteTable(sql + from + where);

                JsonData json = new JsonData();
                if (dt.Rows.Count > 0) {
                    foreach (DataRow dr in dt.Rows) {
                        JsonData job = new JsonData();

                        foreach (DataColumn d in dt.Columns) {
                            job[d.ColumnName] = dr[d.ColumnName].ToString();
                        }
                        json.Add(job);
                    }
                    c1.JsonWrite(0, json);
                } else {
                    c1.JsonWrite(-1, "");
                }

            }


            #endregion



            #region 上传logo
            if (c1.q("action")=="upyyzz") {
                string qyname = c1.q("qyname");
                Code.Company_Basemeans com = new Code.Company_Basemeans(qyname);
                com.yyzz = c1.q("upimg");
                com.Update();
                c1.JsonWrite(0, "文件已上传");
            }
            #endregion

            #region 修改密码
            if (c1.q("action")=="editpwd") {
                string pwd = c1.q("pwd");
                string pname = c1.q("pname");
                Code.Company_Login personpwd = new Code.Company_Login(pname);
                personpwd.qypwd = c1.md5(pwd);
                personpwd.Update();
                c1.JsonWrite(0, "success");
            }
            #endregion

            #region 读取公司基本
            if (c1.q("action")=="readBasemeans") {
                string qyname = c1.q("qyname");
                string sql = "select a.*, f.name as diqu, size.name as people, ct.name as qyType, trade.name as tradeName " +
                    " from Company_Basemeans a " +
                    " left join FromTree f on (f.id = a.qyfromid) " +
                    " left join TradeTree trade on (trade.id=a.TradeID) " +
                    " left join CompanySizeType size on (size.id=a.CompanySizeTypeID) " +
                    "left join CompanyType ct on ct.id = a.CompanyTypeID" +
                    " where pname='" + SqlText(qyname) + "'";
                DataTable dt = DbHelper.ExecuteTable(sql);
                foreach (DataRow dr in dt.Rows) {
                    JsonData js = new JsonData();
                    foreach (DataColumn d in dt.Columns) {
                        js[d.ColumnName] = dr[d.ColumnName].ToString();
                    }
                    c1.JsonWrite(0, js);
                }

            }
            #endregion

            if (c1.q("action") == "regqy"){

                JsonData _json = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                Code.Company_Login job = new Code.Company_Login();
                string uname = _json["qyname"].ToString();
                DataTable jsddt = job.GetList("qyname='" + SqlText(uname) + "'").Tables[0];
                if (jsddt.Rows.Count == 0)
                {
                    job.qyname = uname;
                    job.qypwd = c1.md5(job.qyname);
                    job.regtime = DateTime.Now;

                    //会员中心
                    job.baoTimeType = "普通服务";
                    job.baoTime = 1;
                    job.baoCount = 3;
                    job.lxfs_time = 0;
                    job.HostClass = 0;
                    job.serverTime = DateTime.Now;

                    job.Add();
                    Code.Company_Basemeans basemean = new Code.Company_Basemeans();
                    basemean.pname = uname;
                    basemean.Add();

                    Code.Qygoldmanage Goldmanage = new Code.Qygoldmanage();
                    Goldmanage.qyname = uname;
                    Goldmanage.Amount = int.Parse(context.Application["PageAddgold"].ToString());
                    Goldmanage.RemainAmount = Goldmanage.Amount;
                    Goldmanage.message = "新用户注册";
                    Goldmanage.IsAddMoney = false;
                    Goldmanage.Add();
                    c1.JsonWrite(0, "success");

                }


            }


            #region 保存基本资料
            if (c1.q("action")=="saveBasemeans") {
                JsonData jd = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                JsonData param = jd["param"];
                string qyname = jd["qyname"].ToString();
                Code.Company_Basemeans com = new Code.Company_Basemeans(qyname);
                com.qyname = param["qyname"].ToString();
                com.CompanyTypeID = int.Parse(jd["qyTypeID"].ToString());
                com.CompanySizeTypeID = int.Parse(jd["peopleID"].ToString());
                com.TradeID = int.Parse(jd["tradeTreeID"].ToString());
                com.qyfromid = jd["fromTreeID"].ToString();
                com.qymoney = param["RegisterMoney"].ToString();
                com.qyimg = jd["qyimg"].ToString();
                com.qycltime = DateTime.Parse(param["date"].ToString());
                com.qyjj = param["qyjj"].ToString();
                com.qylxmobile = param["phone"].ToString();
                com.qyqq = param["qyqq"].ToString();
                com.qyemail = param["email"].ToString();
                com.qydizhi = param["address"].ToString();
                JsonData fulijson = param["fuli"];
                string fuliStr = "";
                for (int i = 0; i < fulijson.Count; i++) {
                    fuliStr = fuliStr + fulijson[i].ToString() + ",";
                }
                if (fuliStr.Length > 0) {
                    fuliStr = fuliStr.Remove(fuliStr.Length - 1);
                }
                com.bztx = fuliStr;            

                com.Update();
                c1.JsonWrite(0, "success");
            }
            #endregion

            #region 电子商务
            if (c1.q("action")=="team") {
                string sql5 = "select * from Team where team_pic like '包%'";
                DataTable get_team = DbHelper.ExecuteTable(sql5);
                JsonData json_team = new JsonData();
                foreach (DataRow dr in get_team.Rows) {
                    JsonData js = new JsonData();
                    foreach (DataColumn d in get_team.Columns) {
                        js[d.ColumnName] = dr[d.ColumnName].ToString();
                    }

                    json_team.Add(js);
                }
                c1.JsonWrite(0, json_team);
            }

            if (c1.q("action")=="upsf") {
                JsonData json_team = JsonMapper.ToObject(context.Server.UrlDecode(context.Request.Form.ToString()));
                string pname = json_team["pname"].ToString();
                string yuer = json_team["yuer"].ToString();
                JsonData upListJson = json_team["uplist"];
                string up_money = upListJson["up_money"].ToString();

                if (double.Parse(yuer) > double.Parse(up_money)) {
                    Code.Qygoldmanage goldManage = new Code.Qygoldmanage();
                    goldManage.GetModel(pname);

                    goldManage.Amount = int.Parse(up_money);
                    goldManage.RemainAmount = goldManage.RemainAmount - int.Parse(up_money);
                    goldManage.message = $"升级账号为“{upListJson["team_name"].ToString()}”用户";
                    goldManage.addgoldtime = DateTime.Now;
                    goldManage.IsAddMoney = false;
                    goldManage.Add();

                    Code.Company_Login com = new Code.Company_Login(pname);
                    com.baoTimeType = upListJson["team_name"].ToString();
                    com.baoTime = int.Parse(upListJson["up_time"].ToString());
                    com.baoCount = int.Parse(upListJson["zpcount"].ToString());
                    com.lxfs_time = int.Parse(upListJson["lxfs_time"].ToString());
                    com.serverTime = DateTime.Now.AddDays(int.Parse(upListJson["up_time"].ToString()));
                    com.Update();
                    JsonData json = new JsonData();
                    json["yuer"] = goldManage.RemainAmount;
                    json["baoTimeType"] = upListJson["team_name"].ToString();
                    json["serverTime"] = com.serverTime.ToString();
                    c1.JsonWrite(0, json);
                } else {
                    c1.JsonWrite(-1, "金额不足");

                }


            }

            #endregion

        }
        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
