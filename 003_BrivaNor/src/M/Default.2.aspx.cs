using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Collections.Generic;
using BrivaNor.DAL.Basic;

namespace BrivaNor.M
{
public class Default : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Repeater rp_sliders;
    protected System.Web.UI.WebControls.Repeater rp_hot_jobs;
    protected System.Web.UI.WebControls.Repeater rp_jobfair;

    private List<BrivaNor.Model.Dictionary.Model.DicItem> jobtree_subitems = null;
    Company_Basemeans cb = new Company_Basemeans();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            HttpCookie cookie = new HttpCookie("stay_pc_site_cookie_name");
            cookie["stay"] = "0";
            Response.Cookies.Add(cookie);

            //热门职位
            bind_job_tree();

            //招聘会
            bind_jobfair();

            //轮播图
            rp_sliders.DataSource = BrivaNor.BLL.AD.FastAD.GetAds4Show(new BrivaNor.Model.AD.FastAdSearchKey { AdTypeID = 21 });
            rp_sliders.DataBind();
        }
    }
    private void bind_job_tree()
    {
        rp_hot_jobs.DataSource = DbHelper.ExecuteTable("select top 10 id,name from [JobTree] where pid=0 order by orderID desc");
        rp_hot_jobs.DataBind();
    }
    public string GetJobTreeItems(object id)
    {
        if (jobtree_subitems == null || jobtree_subitems.Count == 0)
        {
            jobtree_subitems = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.职位树);
        }
        List<BrivaNor.Model.Dictionary.Model.DicItem> subItems = jobtree_subitems.Where(x => x.PID == id.ToString()).ToList();
        string str = "";
        foreach (BrivaNor.Model.Dictionary.Model.DicItem item in subItems.Take(3).ToList())
        {
            str += "<a href=\"/m/persondh/latest.aspx?job=" + HttpUtility.UrlEncode(item.Value) + "\">" + HttpUtility.HtmlEncode(item.Name.Replace("　", "")) + "</a>";
        }
        str += "</div><div class=\"row2 cf\">";
        foreach (BrivaNor.Model.Dictionary.Model.DicItem item in subItems.Skip(3).ToList())
        {
            str += "<a href=\"/m/persondh/latest.aspx?job=" + HttpUtility.UrlEncode(item.Value) + "\">" + HttpUtility.HtmlEncode(item.Name.Replace("　", "")) + "</a>";
        }
        return str;
    }
    private void bind_jobfair()
    {
        rp_jobfair.DataSource = cb.GetList(5, "qyimg<>'' order by qylookcount desc");
        rp_jobfair.DataBind();
    }
}
}
