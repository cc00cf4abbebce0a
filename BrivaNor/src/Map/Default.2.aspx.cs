/*
 * Prepares the map search page's filter controls. On every request it marks the navigation bar's
 * map item as current. Only on the first, non-postback request does it fill the keyword-type
 * dropdown from an enum and bind four repeaters to dictionary lists for experience, education, job
 * type and salary.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Post.Enums;
using BrivaNor.BLL.Dictionary;

namespace BrivaNor.Map
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Nav1.CurrentNavItem = UC.Common.NavItem.Map;
            if (!IsPostBack)
            {
                KeyType.AddBlankItem = true;
                KeyType.IntItems(typeof(PostSearchKeywordType));
                // A blank-valued item is set as the selection, so the keyword type starts with no
                // restriction.
                KeyType.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "-不限-", Value = "" };

                rp_Filter_Exp.DataSource = DBDictionary.GetDicData(DictionaryType.Experience);
                rp_Filter_Exp.DataBind();

                rp_Filter_Edu.DataSource = DBDictionary.GetDicData(DictionaryType.Education);
                rp_Filter_Edu.DataBind();

                rp_Filter_JobType.DataSource = DBDictionary.GetDicData(DictionaryType.JobType);
                rp_Filter_JobType.DataBind();

                rp_Filter_Salary.DataSource = DBDictionary.GetDicData(DictionaryType.Salary);
                rp_Filter_Salary.DataBind();
            }
        }
    }
}
