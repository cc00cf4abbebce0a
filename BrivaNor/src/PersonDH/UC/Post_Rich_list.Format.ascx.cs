/*
 * Holds formatting helpers that the post list's data-binding expressions call for each row. Each
 * helper reads the current row with this.Eval, which works only while a data item is being bound.
 * A row whose Hunter value prints as "0" is a company post. Any other value is a headhunter post,
 * which reads other columns (jobtitle, jobMoney, gzyear) and links to the headhunter job page
 * instead of the company home.
 */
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
public partial class Post_Rich_list : System.Web.UI.UserControl
{

    Class1 c1 = new Class1();
    public string JobStr;
    public string Hunter;//猎头
    public string Trade;//行业
    public string city;//城市

    public string hunterURL()
    {
        // A DBNull Hunter prints as an empty string, not "0", so such a row takes the headhunter
        // branch.
        string hunter = this.Eval("Hunter").ToString();
        if (hunter =="0") {
            // Query values are URL-encoded and the link text is HTML-encoded before they are put
            // into the markup.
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
            // For example, jobMoney 30 gives "30万元".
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
            // For example, gzyear 3 gives "3年以上".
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
        // IsUrgent is compared with "True", the text a true bool prints as. An urgent row replaces
        // the company or headhunter badge, so this check must come last.
        if (urgen == "True")
        {
            hunter = "<div class='sanjiao'><b style='position: absolute; top: -43px; left: -20px; color:#FFF'>急</b></div>";
        }


        return hunter;

    }
}
}
