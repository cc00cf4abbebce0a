using System;
using System.Collections.Generic;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BrivaNor.BLL.Company;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.Model.Company.Post.Model;
using BrivaNor.BLL.CommonFunction.WebPage;

namespace BrivaNor.PersonDH.UC
{
public class Post_Rich_list : System.Web.UI.UserControl
{
    protected Label l_total;
    protected ListToolbar ListToolbar1;
    protected Panel Panel_data;
    protected Repeater rp_Resumes;
    protected Panel Panel_nodata;
    protected BrivaNor.BLL.Ctrls.Pager Pager1;

    Class1 c1 = new Class1();

    public PostListType ListType { get; set; }
    public string ListTitle { get; set; }
    public string JobStr;
    public string Hunter;//猎头
    public string Trade;//行业
    public string city;//城市

    public string hunterURL()
    {
        string hunter = this.Eval("Hunter").ToString();
        if (hunter =="0") {
            return "<a class='post' target='_blank' href='/companyhome/post.aspx?pn=" + HttpUtility.UrlEncode(Convert.ToString(this.Eval("CompanyPname"))) + "&id=" + HttpUtility.UrlEncode(Convert.ToString(this.Eval("PostID"))) + "'>" + HttpUtility.HtmlEncode(Convert.ToString(this.Eval("PostName"))) + "</a>";
        } else {
            return "<a class='post' target='_blank' href='/lietou_person/lookjob_qt.aspx?id=" + HttpUtility.UrlEncode(Convert.ToString(this.Eval("PostID"))) + "'>" + HttpUtility.HtmlEncode(Convert.ToString(this.Eval("jobtitle"))) + "</a>";
        }
        
    }
    //薪资
    public string Money()
    {
        string hunter = this.Eval("Hunter").ToString();
        if (hunter == "0")
        {
            return this.Eval("Salary").ToString();
        }
        else
        {
            return this.Eval("jobMoney").ToString() + "万元";
        }
    }
    //工作经验
    public string workYear()
    {
        string hunter = this.Eval("Hunter").ToString();
        if (hunter == "0")
        {
            return this.Eval("ExperienceName").ToString();
        }
        else
        {
            return this.Eval("gzyear").ToString() + "年以上";
        }
    }
    //是否是猎头

    public string hunter()
    {
        string hunter = "";
        object hunters = this.Eval("Hunter");
        if (hunters.ToString() == "0")
        {
            hunter = "<div class='huangse sanjiao'><b style='position: absolute; top: -43px; left: -20px; color:#FFF'>企</b></div>";
        }
        else
        {
            hunter = "<div class='urgent sanjiao'><b style='position: absolute; top: -43px; left: -20px; color:#FFF'>猎</b></div>";

        }
        //急聘
        string urgen = this.Eval("IsUrgent").ToString();
        if (urgen == "True")
        {
            hunter = "<div class='sanjiao'><b style='position: absolute; top: -43px; left: -20px; color:#FFF'>急</b></div>";
        }


        return hunter;

    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            BindPosts();
            if (!string.IsNullOrEmpty(c1.q("job")))
            {

                JobStr = c1.q("job");
                JobStr = BrivaNor.Code.publicClass.Job_IDtoChinese(JobStr);
            }
        }
    }

    //绑定职位列表数据
    private void BindPosts()
    {
        //totalPost = 0 页面显示总数
        //PageCount = 0 一共有多少页
        int totalPost = 0;
        int PageCount = 0;

        //页码
        int? pageIndex = UrlParam.GetCanNullParam_Int("page", Request, Server);
        int? pageSize = UrlParam.GetCanNullParam_Int("pagesize", Request, Server);

        if (pageSize == null)
        {
            //每页显示个数
            pageSize = 30;
        }
        if (pageIndex == null || pageIndex < 1)
        {
            //初始显示的是第一页数据
            pageIndex = 1;
        }

        //搜索关键字列表
        PostSearchKey kw = new PostSearchKey();

        //职位类型 
        kw = Posts.AutoFillPostSearchKey();
        kw.ListType = this.ListType;

        string host = BrivaNor.BLL.SubSites.Host.GetCurrentHostDomain();
        if (host != "www")
        {
            string q_host_class = BrivaNor.Code.Host.host_class(host);
            if (q_host_class != null)
            {
                kw.FromCity = BrivaNor.Code.Host.allChild_FromID(q_host_class);
            }
        }

        //搜索
        List<PostListItemRich> dtPost = Posts.List4Show_Rich(kw, pageIndex.Value, pageSize.Value, ref totalPost, ref PageCount);

        //如果结果表是空的，重新搜索最后一页的数据
        if (dtPost.Count == 0 && totalPost > 1)
        {
            pageIndex = totalPost / pageSize.Value;
            if (pageIndex * pageSize < totalPost)
            {
                pageIndex++;
            }
            //搜索
            dtPost = Posts.List4Show_Rich(kw, pageIndex.Value, pageSize.Value, ref totalPost, ref PageCount);
        }

        this.l_total.Text = totalPost.ToString();

        if (dtPost.Count == 0)
        {
            this.Panel_data.Visible = false;
            this.Panel_nodata.Visible = true;
        }
        else
        {
            this.rp_Resumes.DataSource = dtPost;
            this.rp_Resumes.DataBind();

            if (PageCount > 0)
            {
                this.Pager1.NumTotal = totalPost;
                this.Pager1.CurrentPage = pageIndex < 1 ? 1 : pageIndex.Value;
                this.Pager1.MaxPage = PageCount;
            }
            else
            {
                this.Pager1.Visible = false;
            }
            this.Panel_data.Visible = true;
            this.Panel_nodata.Visible = false;
            ListToolbar1.PrePage = pageIndex - 1 > 0 ? pageIndex.Value - 1 : 1;
            ListToolbar1.NextPage = pageIndex + 1 <= PageCount ? pageIndex.Value + 1 : PageCount;
        }

    }
}
}
