using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BrivaNor.Model.Company;
using BrivaNor.DAL.Basic;
using BrivaNor.DAL;
using BrivaNor.Model;
using BrivaNor.BLL;
using BrivaNor.Model.Company.Log;
using BrivaNor.Code;
using BrivaNor.ascx;

namespace BrivaNor.Company
{
public partial class Default : System.Web.UI.Page
{
    /// <summary>
    /// This starts at 20 but BindCtrls resets it to 40 before scoring, so 20 only shows if
    /// BindCtrls never runs.
    /// </summary>
    public int ProfileFinishPercent = 20;
    /// <summary>
    /// Holds HTML links for each unfinished profile step. The markup shows it as it is, so only
    /// fixed link text is added to it.
    /// </summary>
    public string ProfileFinishPercentMessage = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before anything else so that every later query has a logged-in username to filter
        // by.
        BrivaNor.BLL.Company.Account.CheckLogin();

        // Set on every request, including postbacks, so the home menu item stays marked.
        Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.HomePage;//设置当前导航菜单项

        if (!this.Page.IsPostBack)
        {
            // Runs only on the first load. The upgrade and apply handlers call BindCtrls
            // themselves after changing data.
            BindCtrls();//绑定页面上的控件


            //绑定必要信息表格
            Hunter_ztTable();

            BindApplyJob();//绑定应聘简历表格
            BindInvitation();//绑定人才邀请表格
            BindDownload();//绑定下载简历表格
        }
    }


    /// <summary>
    /// Builds the dashboard and also writes data: it records the visitor IP, refreshes timestamps
    /// and downgrades expired memberships. Because the button handlers call it again, these writes
    /// can run twice in one request.
    /// </summary>
    private void BindCtrls()
    {
        //获取账户基本信息


        string pname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

        // Runs before the account rows are read, so the refresh times it writes are not used by
        // the calculations below.
        ChangeCompanyDetailsStatus(pname);
        
        int remainAmount = BrivaNor.BLL.Company.Money.GetRemainAmount(pname);
        l_RemainAmount.Text = remainAmount.ToString();
        

        // A fallback name. It is replaced below by the company name when one is stored.
        l_CompanyName.Text = pname;


        //获取账户及企业基本信息以及计算用户中心各项数据
        DataRow dr_account = BrivaNor.BLL.Company.Account.GetAccountDetails(pname).Rows[0];
        DataRow dr_company = BrivaNor.BLL.Company.Company.GetCompanyDetails(pname).Rows[0];

        l_CompanyName.Text = dr_company["qyname"].ToString();
        // An empty company name falls back to the login name, the same rule the master page uses.
        if (l_CompanyName.Text == "")
            l_CompanyName.Text = pname;

        //首页提醒
        {
            // Any status other than 通过 shows the approval reminder.
            Model.Company.Account.Enums.IsPastStatus isPast = (Model.Company.Account.Enums.IsPastStatus)Convert.ToInt32(dr_account["isPast"]);
            if (isPast == Model.Company.Account.Enums.IsPastStatus.通过)
            {
                p_need_approve.Visible = false;
            }
            else
            {
                p_need_approve.Visible = true;
            }


            // Convert.ToDateTime throws on DBNull. The upgrade handler allows a null serverTime,
            // but this line does not.
            DateTime servertime = Convert.ToDateTime(dr_account["serverTime"]);
            string baotimetype = dr_account["baotimetype"].ToString();//会员类型
            int countDays = Convert.ToInt32(dr_account["baotime"]);//可以查看的天数
            int baoCount = Convert.ToInt32(dr_account["baoCount"]);//可发布职位个数
            int lxfs_time = Convert.ToInt32(dr_account["lxfs_time"]);

            BrivaNor.Model.Company.Account.Enums.FamousType famoustype = (Model.Company.Account.Enums.FamousType)Convert.ToInt32(dr_company["famous"]);//是否知名企业
            BrivaNor.Model.Company.Account.Enums.ImageRecruitment piczptype = (Model.Company.Account.Enums.ImageRecruitment)Convert.ToInt32(dr_company["piczp"]);//是否图招企业

            //如果包月身份到期了
            if (baotimetype != "普通服务" && servertime < DateTime.Now)
            {
                //更新账户数据表信息
                string strSql = "update Company_Login set baotimetype='普通服务',baotime='1',baocount='3', lxfs_time='0'"
                    + " where qyname=@qyname";
                BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, strSql, new DbParameter[] { new SqlParameter("@qyname", pname) });

                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的包月/季/年身份已经到期");
            }
            
            


            // Lists the upgrade packages, leaving out any whose picture name contains 图招.
            string sql = "select * from [team]";
            sql += " where team_pic not like '%图招%' order by id asc";
            GridView_Team2.DataSource = BrivaNor.DAL.Basic.DbHelper.ExecuteTable(sql);
            GridView_Team2.DataBind();


            // Builds the status line from the values read before any downgrade. For example,
            // "…(2024-01-31到期)…30天…5份…10个".
            l_account_status_BaoType.Text = "您是<b>" + baotimetype + "</b>("+servertime.ToString("yyyy-MM-dd")+"到期)，您可以免费查看<b>" + countDays + "</b>天内发布的简历，免费下载<b>" + lxfs_time + "</b>份简历，发布<b>" + baoCount + "</b>个招聘职位";

            string famousText = "";
            // A famous value outside these three cases leaves the text empty and keeps the apply
            // button's current visibility.
            switch (famoustype)
            {
                case Model.Company.Account.Enums.FamousType.审核:
                    famousText = "您的<b>知企招聘申请</b>正在审核中，请耐心等待我们的回复";
                    this.btn_apply_famous.Visible = false;//不显示申请按钮
                    break;
                case Model.Company.Account.Enums.FamousType.通过:
                    famousText = "您现在是<b>知企招聘</b>，您的企业在<b>知企招聘</b>专区";
                    this.btn_apply_famous.Visible = false;//不显示申请按钮
                    break;
                case Model.Company.Account.Enums.FamousType.未申请:
                    famousText = "您现在是<b>普通企业</b>，您的企业不在<b>知企招聘</b>专区";
                    this.btn_apply_famous.Visible = true;//显示申请按钮
                    break;
            }
            l_account_status_Famous.Text = famousText;


            int lookcount = Convert.ToInt32(dr_company["qylookcount"]);

            DateTime? overtime = null;
            // overtime may be null. A null value skips both the downgrade below and the renewal
            // reminder.
            if (!(dr_company["overtime"] is DBNull))
                overtime = Convert.ToDateTime(dr_company["overtime"]);


            l_LookCount.Text = lookcount.ToString();


            //如果是知名企业但已经过期了 则回复为普通企业
            if (overtime.HasValue)
            {
                if (famoustype == Model.Company.Account.Enums.FamousType.通过)
                {
                    //查询时间是否到期 到期后改为普通企业
                    if (overtime.Value < DateTime.Now)
                    {
                        // Clears both the famous and piczp flags together, because one overtime
                        // column covers both listings.
                        string strSql = "update Company_Basemeans set piczp=" + (int)Model.Company.Account.Enums.ImageRecruitment.未申请 + ",famous=" + (int)Model.Company.Account.Enums.FamousType.未申请;
                        strSql += " where pname=@pname";
                        BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, strSql, new DbParameter[] { new SqlParameter("@pname", pname) });
                    }
                }
            }


            //在到期前7天显示续费提示
            if (overtime.HasValue)
            {

                // TimeSpan.Days rounds toward zero. With 7.9 days left, Days is 7 and the reminder
                // shows. Half a day after expiry, Days is 0, so the reminder still shows for up to
                // a day after expiry.
                TimeSpan ts1 = servertime - DateTime.Now;
                TimeSpan ts2 = overtime.Value - DateTime.Now;

                // The reminder shows when either the membership or the promotion ends within the
                // next 7 days. Without a promotion overtime, the membership date alone never shows
                // it.
                if ((ts1.Days <= 7 && ts1.Days > -1) || (ts2.Days <= 7 && ts2.Days > -1))//提前7天
                {
                    this.p_overtime.Visible = true;//推广企业过期提示框
                }
            }

            //------------------企业用户完成度统计---------------
            ProfileFinishPercent = 40;

            //企业图片logo
            if (!(dr_company["qyimg"] is DBNull) && dr_company["qyimg"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/logo.aspx'>请上传企业Logo图片>></a> ";
            }
            //基本资料：规模 行业
            if (!(dr_company["qyjj"] is DBNull) && dr_company["qyjj"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/default.aspx'>请完善企业基本资料>></a> ";
            }
            //标注电子地图
            if (!(dr_company["mapkey"] is DBNull) && dr_company["mapkey"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/map.aspx'>请完成电子地图标注>></a> ";
            }
            //联系方式
            if (!(dr_company["qylxmobile"] is DBNull) && dr_company["qylxmobile"].ToString() != "")
            {
                ProfileFinishPercent += 10;
            }
            else
            {
                ProfileFinishPercentMessage += "<br><a href='/company/profile/contact.aspx'>请完善联系方式>></a> ";
            }

            // Takes the raw column value, which may be DBNull. ShowLogo handles the empty case.
            img_CompanyLogo.ImageUrl = BrivaNor.BLL.Company.FileManage.ShowLogo(dr_company["qyimg"]);

            //发布过职位
            string strsql2 = "select (select count(*) from invite_info where qyname=@pname) as PostNum,";
            strsql2 += "(select count(id) from Person_YPmanage where CompanySessName=@pname and whosend='Person') as ApplyJobNum,";
            strsql2 += "(select count(id) from Person_YPmanage where CompanySessName=@pname and whosend='Company') as InvitationNum,";
            strsql2 += "(select count(id) from Person_YPmanage where CompanySessName=@pname and whosend='Companyfavorite') as FavoriteResumes";
            DataTable dt2 = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, strsql2, new DbParameter[] { new SqlParameter("@pname", pname) });

            int PostNum = Convert.ToInt32(dt2.Rows[0]["PostNum"]);
            int ApplyJobNum = Convert.ToInt32(dt2.Rows[0]["ApplyJobNum"]);
            int InvitationNum = Convert.ToInt32(dt2.Rows[0]["InvitationNum"]);
            int FavoriteResumes = Convert.ToInt32(dt2.Rows[0]["FavoriteResumes"]);

            if (PostNum == 0)
            {
                // No posted jobs means the 20 points are missing, and the link is added instead.
                ProfileFinishPercentMessage += "<br><a href='/company/profile/contact.aspx'>但您还未发布招聘信息，单击此处发布招聘信息>></a> ";
            }
            else
            {
                ProfileFinishPercent += 20;
            }

            if (ProfileFinishPercentMessage != "")
            {
                // Every message starts with "<br>", which is four characters. Removing them stops
                // the list from starting with a blank line.
                ProfileFinishPercentMessage = ProfileFinishPercentMessage.Substring(4);
            }

            l_PostNum.Text = PostNum.ToString();
            l_ApplyJobNum.Text = ApplyJobNum.ToString();
            l_FavoriteResumes.Text = FavoriteResumes.ToString();
            l_InvitationNum.Text = InvitationNum.ToString();
        }
    }
    /// <summary>
    /// 修改IP及会员文章刷新时间
    /// </summary>
    /// <param name="pname"></param>
    private void ChangeCompanyDetailsStatus(string pname)
    {
        //资料刷新及修改IP
        string newIP = Request.ServerVariables["REMOTE_ADDR"];
        {
            string strSql = "update Company_Login set IPAdd=@IPAdd where qyname=@pname;";
            strSql += "update Company_Basemeans set up_time=getdate() where pname=@pname;";
            strSql += "update invite_info set uptime=getdate() where qyname=@pname and (uptime is not null or uptime<getdate())";
            BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, strSql, new DbParameter[] { new SqlParameter("@IPAdd", (object)newIP ?? DBNull.Value), new SqlParameter("@pname", pname) });
        }
    }

    /// <summary>
    /// 申请知名企业
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_apply_famous_Click(object sender, ImageClickEventArgs e)
    {
        // The status is read again on the server, because the button's visibility alone does not
        // stop a repeated postback.
        string pname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
        DataRow dr_company = BrivaNor.BLL.Company.Company.GetCompanyDetails(pname).Rows[0];

        BrivaNor.Model.Company.Account.Enums.FamousType famoustype = (Model.Company.Account.Enums.FamousType)Convert.ToInt32(dr_company["famous"]);

        switch (famoustype)
        {
            case Model.Company.Account.Enums.FamousType.审核:
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的知企招聘申请正在审核中，请等待我们的回复！");
                break;
            case Model.Company.Account.Enums.FamousType.通过:
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您已经是知企招聘企业了，无需重复申请！");
                break;
            case Model.Company.Account.Enums.FamousType.未申请:
                //更改状态为审核中
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的知企招聘申请已经提交，请等待我们的回复！");
                // Only an unapplied company moves to 审核. The reply message is queued first but is
                // still sent after the update.
                BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set " + "famous=" + (int)BrivaNor.Model.Company.Account.Enums.FamousType.审核 + " where pname = @pname", new DbParameter[] { new SqlParameter("@pname", pname) });
                // Rebinds the page so the apply button hides and the status text updates.
                this.BindCtrls();
                break;
        }
    }
    /// <summary>
    /// 申请图招前页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_apply_image_Click(object sender, ImageClickEventArgs e)
    {
        string pname = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
        DataRow dr_company = BrivaNor.BLL.Company.Company.GetCompanyDetails(pname).Rows[0];


        //申请图招必须要有logo
        if (dr_company["qyimg"] is DBNull || dr_company["qyimg"].ToString() == "")
        {
            BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请上传企业logo后再申请图招企业");
            return;
        }

        BrivaNor.Model.Company.Account.Enums.ImageRecruitment piczptype = (Model.Company.Account.Enums.ImageRecruitment)Convert.ToInt32(dr_company["piczp"]);

        switch (piczptype)
        {
            case Model.Company.Account.Enums.ImageRecruitment.审核:
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的图招企业申请正在审核中，请等待我们的回复！");
                break;
            case Model.Company.Account.Enums.ImageRecruitment.通过:
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您已经是图招企业了，无需重复申请！");
                break;
            case Model.Company.Account.Enums.ImageRecruitment.未申请:
                //更改状态为审核中
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的图招企业申请已经提交，请等待我们的回复！");
                // Moves piczp from 未申请 to 审核. Other states only get a message.
                BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, "update [Company_Basemeans] set " + "piczp=" + (int)BrivaNor.Model.Company.Account.Enums.ImageRecruitment.审核 + " where pname = @pname", new DbParameter[] { new SqlParameter("@pname", pname) });
                this.BindCtrls();
                break;
        }
    }

    protected void GridView_Team2_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "_Upgrade")
        {
            // CommandArgument is expected to be a numeric package id. Any other value makes
            // Convert throw.
            int id = Convert.ToInt32(e.CommandArgument);

            string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();

            DataTable dt = BrivaNor.DAL.Basic.DbHelper.ExecuteTable("select * from [team] where id=" + id);
            // The direct (int) casts need these columns to be SQL int and not null. Otherwise they
            // throw InvalidCastException.
            int up_time = (int)dt.Rows[0]["up_time"];
            int up_money = (int)dt.Rows[0]["up_money"];
            string team_name = dt.Rows[0]["team_name"].ToString();



            DataRow dr_account = BrivaNor.BLL.Company.Account.GetAccountDetails(username).Rows[0];
            string baotimetype = dr_account["baotimetype"].ToString();//会员类型

            // Packages are matched to the account by name, so renaming a package lets buyers
            // purchase it again.
            if (baotimetype == team_name)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您已经是“" + baotimetype + "”了，无需升级！");
                return;
            }

            //检查点卡是否足够
            int remainAmount = BrivaNor.BLL.Company.Money.GetRemainAmount(username);
            // Checks the balance before charging. If it is too low, the page stops, and the charge
            // and upgrade do not happen.
            if (remainAmount < up_money)
            {
                BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("点卡不够，不能转换身份，请充值!", "/company/Money/CheckOut.aspx");
                // Response.End ends the request, so the return below it is never reached.
                Response.End();
                return;
            }

            //添加消费记录
            string result = "";
            // Charges the balance before the account is changed. The result text is not checked
            // afterward.
            BrivaNor.BLL.Company.Money.AddCostRecord(username, up_money, "升级账号为“" + team_name + "”用户", ref result);

            //添加到期时间
            DateTime overtime = DateTime.Now;
            if (!(dr_account["serverTime"] is DBNull))
            {
                overtime = Convert.ToDateTime(dr_account["serverTime"]);
                if (overtime < DateTime.Now)
                {
                    overtime = DateTime.Now;
                }
            }
            overtime = overtime.AddDays((int)dt.Rows[0]["up_time"]);

            //修改账户到期时间及身份
            int baoCount = Convert.ToInt32(dt.Rows[0]["zpcount"]);
            int countDays = Convert.ToInt32(dt.Rows[0]["up_time"]);
            // Download credits add to the current balance. baotime and baocount are replaced by
            // the package values.
            int lxfs_time = Convert.ToInt32(dr_account["lxfs_time"]) + Convert.ToInt32(dt.Rows[0]["lxfs_time"]);

            string strSql1 = "update Company_Login set baotimetype=@baotimetype,baotime=" + countDays + ",baocount=" + baoCount + ",lxfs_time=" + lxfs_time + ",serverTime=@serverTime"
                + " where qyname=@qyname";

            BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, strSql1, new DbParameter[] { new SqlParameter("@baotimetype", team_name), new SqlParameter("@serverTime", overtime), new SqlParameter("@qyname", username) });


            //计算获取到期时间
            DataRow dr_company = BrivaNor.BLL.Company.Company.GetCompanyDetails(username).Rows[0];
            DateTime overtime2 = DateTime.Now;
            if (!(dr_company["overtime"] is DBNull))
            {
                overtime2 = Convert.ToDateTime(dr_company["overtime"]);
            }
            overtime2 = overtime.AddDays((int)dt.Rows[0]["up_time"]);


            // tj and tz are compared as the text "1". Both write the same overtime value.
            if (dt.Rows[0]["tj"].ToString() == "1")//如果需要推荐
            {
                BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, "update Company_Basemeans set "
                    + "famous=" + (int)BrivaNor.Model.Company.Account.Enums.FamousType.通过 + ""
                    + ", overtime=@overtime"//设置到期时间
                    + " where pname=@pname", new DbParameter[] { new SqlParameter("@overtime", overtime2), new SqlParameter("@pname", username) });
            }

            if (dt.Rows[0]["tz"].ToString() == "1")//是否图招
            {

                BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, "update Company_Basemeans set "
                    + "piczp=" + (int)BrivaNor.Model.Company.Account.Enums.ImageRecruitment.通过 + ""
                    + ", overtime=@overtime"//设置到期时间
                    + " where pname=@pname", new DbParameter[] { new SqlParameter("@overtime", overtime2), new SqlParameter("@pname", username) });
            }

            BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "您的账户已经升级为“" + team_name + "”用户！");

            // Rebinds so the new tier, balance and counters show at once.
            this.BindCtrls();
        }
    }

    /// <summary>
    /// Shows only the first page of five applications. The counts returned by ref are not used.
    /// </summary>
    private void BindApplyJob()
    {
        int recordCount = 0; //记录总数
        int GeshuCS = 0;//符合条件的记录数
        int pageSize = 5; //每页多少条记录

        BrivaNor.Model.PersonYPmanage.Models.SearchKey sKey = new BrivaNor.Model.PersonYPmanage.Models.SearchKey();
        sKey.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
        sKey.WhoSend = Model.PersonYPmanage.Enums.WhoSendType.个人对企业投递简历;
        List<BrivaNor.Model.PersonYPmanage.Models.ListItem> models = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(sKey, 1, pageSize, ref recordCount, ref GeshuCS);

        if (models.Count == 0)
        {
            this.Panel_data_applyjob.Visible = false;
            this.Panel_nodata_applyjob.Visible = true;
        }
        else
        {
            ItemList_applyjob.DataSource = models;
            ItemList_applyjob.DataBind();//绑定数据到列表
            this.Panel_data_applyjob.Visible = true;
            this.Panel_nodata_applyjob.Visible = false;
        }
    }
    private void BindInvitation()
    {
        int recordCount = 0; //记录总数
        int GeshuCS = 0;//符合条件的记录数
        int pageSize = 5; //每页多少条记录

        BrivaNor.Model.PersonYPmanage.Models.SearchKey sKey = new BrivaNor.Model.PersonYPmanage.Models.SearchKey();
        sKey.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
        sKey.WhoSend = Model.PersonYPmanage.Enums.WhoSendType.企业对个人发出邀请;
        List<BrivaNor.Model.PersonYPmanage.Models.ListItem> models = BrivaNor.BLL.PersonYPmanage.PersonYPmanage.List4Show(sKey, 1, pageSize, ref recordCount, ref GeshuCS);

        if (models.Count == 0)
        {
            this.Panel_data_Invitation.Visible = false;
            this.Panel_nodata_Invitation.Visible = true;
        }
        else
        {
            ItemList_Invitation.DataSource = models;
            ItemList_Invitation.DataBind();//绑定数据到列表
            this.Panel_data_Invitation.Visible = true;
            this.Panel_nodata_Invitation.Visible = false;
        }
    }
    /// <summary>
    /// Shows the latest five headhunter referrals for this company, newest first.
    /// </summary>
    private void Hunter_ztTable()
    {
        DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 5 pb.realname, pb.workhis, pb.sex, zt.*,  zt.id as ztid, ii.zpzw, hp.username from hunter_ztTable zt join willjob w on (zt.person=w.id) join Person_Basemeans pb on (pb.pname=w.pname) join invite_info ii on (ii.id=zt.inviteID) join Hunter_Person hp on (hp.id=zt.HunterID) where zt.qyName=@qyName order by zt.id desc", new DbParameter[] { new SqlParameter("@qyName", BrivaNor.BLL.Company.Account.GetCurrentUserUsername()) });
        ItemList.DataSource = dt;
        ItemList.DataBind();//绑定数据到列表
        // Only the panel matching the result is switched on. The other keeps its markup default.
        if (dt.Rows.Count > 0)
        {
            Hunter_ztList.Visible = true;
        }
        else
        {
            Hunter_ztPanel.Visible = true;
        }
    }

    /// <summary>
    /// Shows the five most recent downloaded resumes, using the same show or hide panel rule as the
    /// other lists.
    /// </summary>
    private void BindDownload()
    {
        int recordCount = 0; //记录总数
        int GeshuCS = 0;//符合条件的记录数
        int pageSize = 5; //每页多少条记录

        BrivaNor.Model.Company.Download.Model.SearchKey sKey = new BrivaNor.Model.Company.Download.Model.SearchKey();
        sKey.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
        List<BrivaNor.Model.Company.Download.Model.DownloadListItem> models = BrivaNor.BLL.Company.Download.List(sKey, 1, pageSize, ref recordCount, ref GeshuCS);

        if (models.Count == 0)
        {
            this.Panel_data_downloaded.Visible = false;
            this.Panel_nodata_downloaded.Visible = true;
        }
        else
        {
            ItemList_downloaded.DataSource = models;
            ItemList_downloaded.DataBind();//绑定数据到列表
            this.Panel_data_downloaded.Visible = true;
            this.Panel_nodata_downloaded.Visible = false;
        }
    }
}
}
