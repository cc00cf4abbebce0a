/*
 * Computes six match scores between a job posting and a job seeker's intention record and writes
 * them as one comma-separated string through class1.JsonWrite. Scoring runs only when q returns
 * "jlpp" for "action". The posting id comes from q("id") and the intention id from F("wid"). Each
 * score has its own try block with a fallback value, so a failed lookup or parse lowers that score
 * instead of ending the request. The output order is salary, job, trade, education, experience,
 * age.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using LitJson;
using System.Collections.Generic;
using BrivaNor.Code;

namespace BrivaNor.CompanyHome.Content.Js
{
    public class jlpp : System.Web.UI.Page
    {
        public string _option;
        string user;
        SqlDataReader dr;
        protected void Page_Load(object sender, EventArgs e)
        {
            BrivaNor.Class1 class1 = new BrivaNor.Class1();
            // When someone is logged in, their username is kept in user for the age lookup and
            // _option is filled from WillJob.selectOption; otherwise user stays null.
            if (BrivaNor.BLL.Person.Account.IsLogin())
            {
                user = BrivaNor.BLL.Person.Account.GetCurrentUserUsername();
                WillJob willJobInfo = new WillJob();
                _option = willJobInfo.selectOption(user);
            }

            if (class1.q("action") == "jlpp")
            {
                JsonData jsondata = new JsonData();
                List<string> list=new List<string>();

                int postid = int.Parse(class1.q("id"));//inviteID
                Invite_Info invite_info = new Invite_Info(postid);
                WillJob willjob = new WillJob(int.Parse(class1.F("wid")));//wid
                int salaryNum = 0;
                // Both queries number the SalaryType rows by id, so column 0 of each result is the
                // salary type's position in that ordering, not its id.
                DataSet ds1 = DbHelper.ExecuteTable(CommandType.Text, @"select * from (select ROW_NUMBER()over(order by id) orderid,* from SalaryType) a where a.id='"+willjob.SalaryTypeID+"';"+
                    @"select * from (select ROW_NUMBER()over(order by id) orderid,* from SalaryType) a where a.id='"+invite_info.SalaryTypeID+"'"
                ).DataSet;
                try
                {
                    string td1Salary = ds1.Tables[0].Rows[0][0].ToString();
                    string td2Salary = ds1.Tables[1].Rows[0][0].ToString();
                    // The score is the posting's position minus the seeker's. For example, seeker
                    // at 3 and posting at 5 gives 2, and a negative value means the posting ranks
                    // lower. A missing row or a parse error leaves the score at 0.
                    salaryNum = int.Parse(td2Salary) - int.Parse(td1Salary);
                }
                catch
                {

                }
                list.Add(salaryNum.ToString()); //薪资匹配

                //一级职位匹配6  
                int jobNum = -4;
                // jobNum starts at -4 and gains 2 for every equal pair across the two comma lists:
                // posting "12,15" and seeker "15,20" share one id, which gives -2. An id repeated
                // in a list is counted once per matching pair.
                try
                {
                    string[] firstjobs = invite_info.zpfromid.Split(',');
                    string[] secondjobs = willjob.JobID.Split(',');
                    foreach (string fjob in firstjobs)
                    {
                        foreach (string sjob in secondjobs)
                        {
                            if (fjob == sjob)
                            {
                                jobNum += 2;
                            }
                        }
                    }
                }
                catch
                {
                    jobNum = -4;
                }
                list.Add(jobNum.ToString());
                //行业匹配1

                int tradeNum = 1;
                // tradeNum starts at 1 and gains 2 per shared id; with no match it is forced to
                // -1, so one match yields 3 and two matches yield 5.
                try
                {
                    string[] tradeids = invite_info.TradeID.ToString().Split(',');
                    string[] tids = willjob.TradeID.Split(',');
                    foreach (string tid in tradeids)
                    {
                        foreach (string trid in tids)
                        {
                            if (tid == trid)
                            {
                                tradeNum += 2;
                            }
                        }
                    }

                    if (tradeNum == 1)
                    {
                        tradeNum = -1;
                    }
                }
                catch 
                {
                    tradeNum = -1;
                }
                list.Add(tradeNum.ToString());
                //学历ID匹配1
                int eduNum = -3;
                try
                {
                    // Equal education ids score 5 and anything else scores -3; the experience
                    // check below works the same way, with 5 and -5.
                    if (willjob.EducationTypeID == invite_info.EducationTypeID)
                    {
                        eduNum = 5;
                    }
                }
                catch
                {
                    eduNum = -3;
                }

                list.Add(eduNum.ToString());

                //工作经验 经验ID，应届生匹配1
                int workTjNum = -5;
                try
                {
                    if (willjob.ExperienceID == invite_info.ExperienceID)
                    {
                            workTjNum = 5;
                    }
                }
                catch
                {
                    workTjNum = -5;
                }

                list.Add(workTjNum.ToString());

                //年龄匹配
                int age = -3;
                try
                {
                    // Birthday is read for the logged-in user; with no login the parameter is an
                    // empty string. If no row comes back, the Rows[0] indexer throws and the catch
                    // sets -3.
                    DataSet ds = DbHelper.ExecuteTable(CommandType.Text, @"select [Birthday] from Person_Basemeans where pname=@pname",
                        new System.Data.Common.DbParameter[] { new SqlParameter("@pname", (object)user ?? "") }).DataSet;
                    // Age in whole years is the elapsed days divided by 365, truncated by integer
                    // division.
                    age = DateTime.Now.Subtract(DateTime.Parse(ds.Tables[0].Rows[0][0].ToString())).Days / 365;
                    // Both bounds are exclusive. Inside them the score is the distance to the
                    // maximum, capped at 5: with limits 20 and 35, age 32 gives 3 and age 28 gives
                    // 7, which is capped to 5. An age of exactly 20 or 35 gives -3.
                    if (age < invite_info.zpmaxyear && age > invite_info.zpminyear)
                    {
                        age = invite_info.zpmaxyear - age;
                        if (age>5)
                        {
                            age = 5;
                        }
                    }
                    else 
                    {
                        age = -3;
                    }
                }
                catch
                {
                    age = -3;
                }
                list.Add(age.ToString());

                // Joins the six scores in the order they were added, for example "2,-2,3,5,-5,3",
                // and passes the string to JsonWrite with 0 as its first argument.
                string str=string.Join(",",list.ToArray());
                class1.JsonWrite(0, str);
            }
        }
    }
}
