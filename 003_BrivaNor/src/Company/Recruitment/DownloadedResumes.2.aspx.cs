using System.Collections.Generic;
using ClassLibrary1;
using BrivaNor.Model.Company.Download.Model;

namespace BrivaNor.Company.Recruitment
{
    public class DownloadedResumes : System.Web.UI.Page
    {
        protected global::BrivaNor.Company.UserControls.Nav Nav2;
        protected global::BrivaNor.Company.Recruitment.Menu Menu1;
        protected global::System.Web.UI.WebControls.Panel Panel_data;
        protected global::System.Web.UI.WebControls.GridView ItemList;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
        protected global::System.Web.UI.WebControls.Panel Panel_nodata;
        
        protected global::System.Web.UI.WebControls.Repeater grouplayerList;
        
        Class1 c1 = new Class1();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BrivaNor.BLL.Company.Account.CheckLogin();
            BrivaNor.BLL.Company.Account.CheckIfNeedFinishDetails();
            this.Nav2.CurrentNavItem = BrivaNor.Company.UserControls.NavItem.Recruitment;
            if (!this.Page.IsPostBack)
            {
                this.BindCtrls();

                Invite_Info ib = new Invite_Info();
                grouplayerList.DataSource = ib.GetList("qyname='" + (Request.Cookies["CompanyUser"]["name"] ?? "").Replace("'", "''") + "'", 0);
                Page.DataBind();

                //处理邀请
                if (c1.q("action") == "sendms")
                {
                    string wid = c1.F("wid");//职位ID
                    string pname = c1.F("pname");//求职人
                    string inviteid = c1.F("inviteid");//邀请
                    string msg = c1.F("msg");//消息

                    var pym = new Person_YPmanage();
                    pym.WillJobID = int.Parse(wid);
                    pym.PersonSessName = pname;
                    pym.whosend = "Company";
                    pym.PostID = int.Parse(inviteid);
                    pym.AddTime = System.DateTime.Now;
                    pym.CompanySessName = Request.Cookies["CompanyUser"]["name"];
                    pym.isPast = 0;
                    pym.CompanyMsg = msg;
                    pym.Add();
                    c1.JsonWrite(0, "已投递给对方，等待对方回复");
                }
            }
        }

        /// <summary>
        /// 呈现数据绑定控件
        /// </summary>
        private void BindCtrls()
        {
            ///填充相关数据
            int totalcount = 0;
            int totalPage = 0;
            int? currentPage = BrivaNor.BLL.CommonFunction.WebPage.UrlParam.GetCanNullParam_Int("page", Request, Server);
            int pageSize = 10;
            if (!currentPage.HasValue || currentPage.Value < 1) { currentPage = 1; }
            SearchKey searchM = new SearchKey();
            searchM.CompanyPName = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
            //获取数据
            List<DownloadListItem> items = BrivaNor.BLL.Company.Download.List(searchM, currentPage.Value, pageSize, out totalcount, out totalPage);
            if (items.Count == 0 && totalcount > 1) //没有数据，当前页码不是第一页
            {
                currentPage = totalcount / pageSize;
                if (currentPage * pageSize < totalcount) { currentPage = currentPage + 1; }
                items = BrivaNor.BLL.Company.Download.List(searchM, currentPage.Value, pageSize, out totalcount, out totalPage);
            }
            if (items.Count == 0) //没有数据
            {
                Panel_data.Visible = false;
                Panel_nodata.Visible = true;
            }
            else //有数据
            {
                ItemList.DataSource = items;
                ItemList.DataBind();
                //分页呈现
                if (totalPage > 0)
                {
                    Pager1.NumTotal = totalcount;
                    Pager1.CurrentPage = currentPage.Value < 1 ? 1 : currentPage.Value;
                    Pager1.MaxPage = totalPage;
                }
                else
                {
                    Pager1.Visible = false;
                }
                Panel_data.Visible = true;
                Panel_nodata.Visible = false;
            }
        }

        /// <summary>
        /// 行指令事件呈现
        /// </summary>
        protected void ItemList_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            //删除操作
            if (e.CommandName == "_Delete")
            {
                try
                {
                    string username = BrivaNor.BLL.Company.Account.GetCurrentUserUsername();
                    int studyid = System.Convert.ToInt32(e.CommandArgument);

                    BrivaNor.BLL.Company.Download.Delete(studyid, username);//删除
                    this.BindCtrls();//重新绑定
                }
                catch (System.Exception ex)
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "删除失败！"+ex.Message);
                }
            }
        }
    }
}
