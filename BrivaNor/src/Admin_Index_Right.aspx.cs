/*
 * Admin dashboard figures. Page_Load first counts records by status, such as active people, wish
 * lists, unchecked and featured companies, and unapproved links. With action=echarts it builds
 * JSON arrays of registrations over the last 7 days, split by sex. It then fills totals, the sex
 * split, the last 100 view counts and a 30-day registration series as public strings for the
 * markup.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace BrivaNor
{
public partial class Admin_Admin_Index_Right : ClassLibrary1.Class1
{
    public int Person_Vip;
    public int Person_yx;
    public int Company_sh;
    public int Company_tj;
    public int Company_pic;
    public int lj_n;
    public string companyCount;
    public string personCount;
    public string schoolCount;
    public string sex_man;
    public string sex_women;
    public string qylook;
    public string personlook;
    public string regCount;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminLogin();

        #region 首页资料统计

        // Each COUNT comes back as an int, so the cast from ExecuteScalar is direct.
        this.Person_Vip = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Person_Basemeans where status="+1.ToString());
        this.Person_yx = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from willjob where status=" + 1.ToString());
        this.Company_sh = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Company_Basemeans where isPast=" + 0.ToString());
        this.Company_tj = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Company_Basemeans where famous = " + 1.ToString());
        this.Company_pic = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from Company_Basemeans where piczp = " + 1.ToString());
        this.lj_n = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select  COUNT(id) from FriendSite where PageOk = '未通过审核'");

        #endregion

        #region echarts 代码
        // Builds three JSON arrays with 7 entries each. Index 0 counts registrations within the
        // last 7 days and index 6 within the last 1 day, so each entry includes the ones after it.
        if (q("action") == "echarts")
        {
            LitJson.JsonData regArr = new LitJson.JsonData();
            LitJson.JsonData manArr = new LitJson.JsonData();
            LitJson.JsonData womenArr = new LitJson.JsonData();

            for (int i = 7; i >= 1;i-- )
            {
                int reg = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from Person_Login where datediff(day,regtime,getdate()) <= "+i);
                int man = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select count(pl.id) from Person_Login pl join Person_basemeans pb on (pb.pname=pl.username) where datediff(day,pl.regtime,getdate()) <= " + i + " and pb.sex='男'");
                // Women are taken as all registrations minus those matched to a male profile, so
                // people with no profile row count here too. For example, 40 registered and 25
                // male gives 15.
                int women = reg - man;
                LitJson.JsonData regItem = new LitJson.JsonData();
                regItem = (LitJson.JsonData)reg;
                regArr.Add(regItem);

                LitJson.JsonData manItem = new LitJson.JsonData();
                manItem = (LitJson.JsonData)man;
                manArr.Add(manItem);

                LitJson.JsonData womenItem = new LitJson.JsonData();
                womenItem = (LitJson.JsonData)women;
                womenArr.Add(womenItem);
            }
            LitJson.JsonData arr = new LitJson.JsonData();
            arr["num"] = regArr;
            arr["man"] = manArr;
            arr["women"] = womenArr;
            this.JsonWrite(0,arr);
        }
        #endregion

        #region "后台首页统计开始"

        // One batch with three statements yields three result tables, read in order as company,
        // person and school counts.
        string sql = "select count(id) from Company_Login;select count(id) from Person_Login;select count(id) from School_Login";

        DataSet da = Code.DbHelper.ExecuteTable(CommandType.Text, sql).DataSet;

        this.companyCount = da.Tables[0].Rows[0][0].ToString();
        this.personCount = da.Tables[1].Rows[0][0].ToString();
        this.schoolCount = da.Tables[2].Rows[0][0].ToString();

        da = Code.DbHelper.ExecuteTable(CommandType.Text, "select count(id) from [Person_Basemeans] where Sex='女';select count(id) from [Person_Basemeans] where Sex='男'").DataSet;
        this.sex_women = da.Tables[0].Rows[0][0].ToString();
        this.sex_man = da.Tables[1].Rows[0][0].ToString();

        // Takes the 100 newest rows of each table and joins their view counts with commas, for
        // example "5,0,12".
        da = Code.DbHelper.ExecuteTable(CommandType.Text, "select top 100 LookCount from[Person_Basemeans] order by ID desc; select top 100 qylookcount from Company_Basemeans order by id desc").DataSet;
        List<string> temp = new List<string>();
        foreach (DataRow item in da.Tables[0].Rows)
        {
            temp.Add(item[0].ToString());
        }
        personlook = string.Join(",",temp.ToArray());

        List<string> temp2 = new List<string>();
        foreach (DataRow item in da.Tables[1].Rows)
        {
            temp2.Add(item[0].ToString());
        }
        qylook = string.Join(",", temp2.ToArray());


        string sql2 = "";

        // Builds 30 statements from i=30 down to 1, so Tables[0] counts registrations within the
        // last 30 days and Tables[29] within the last 1 day.
        for (int i = 30; i > 0; i--)
        {
            sql2 += "select count(id) from Person_Login where datediff(day,regtime,getdate()) <= " + i + ";";
        }

        da = Code.DbHelper.ExecuteTable(CommandType.Text, sql2).DataSet;

        Dictionary<string, string> test = new Dictionary<string, string>();
        List<string> temp3 = new List<string>();
        for (int i = 29; i > -1; i--)
        {
            string key = DateTime.Now.AddDays(-i).ToShortDateString();
            string value = da.Tables[i].Rows[0][0].ToString();

            // Each entry is a ["date","count"] pair, and the pairs are joined with commas into
            // regCount for the chart.
            temp3.Add(string.Format("[\"{0}\",\"{1}\"]", key, value));
        };

        regCount = string.Join(",", temp3.ToArray());

        #endregion
    }
    
}
}
