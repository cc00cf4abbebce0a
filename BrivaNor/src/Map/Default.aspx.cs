/*
 * Prepares the map search page. On first load it fills the keyword-type dropdown from the
 * PostSearchKeywordType enum with a blank item, and preselects an item whose Value is empty. It
 * also binds four filter repeaters to dictionary data for work experience, education, job type and
 * salary. The Nav item is set on every request, including postbacks.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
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
                this.KeyType.AddBlankItem = true;
                this.KeyType.IntItems(typeof(Model.Company.Post.Enums.PostSearchKeywordType));
                this.KeyType.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
                this.rp_Filter_Exp.DataSource = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.PersonWorkExp);
                this.rp_Filter_Exp.DataBind();

                this.rp_Filter_Edu.DataSource = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.PersonEdu);
                this.rp_Filter_Edu.DataBind();

                this.rp_Filter_JobType.DataSource = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.JobType);
                this.rp_Filter_JobType.DataBind();

                this.rp_Filter_Salary.DataSource = DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.Salary);
                this.rp_Filter_Salary.DataBind();
            }
            
        }
    
    }
}
