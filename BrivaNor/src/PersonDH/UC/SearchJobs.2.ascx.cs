/*
 * Sets up the job-search user control on its first load. Four drop-down lists are each loaded from
 * one dictionary type: education, job type, salary and publish date. Three pop-up selectors are
 * set up for the job tree, trade tree and region tree. The fields are public, so a host page can
 * read the selections directly.
 */
using System;
using BrivaNor.UC.Ctrls;
using BrivaNor.Model.Dictionary.Enums;

namespace BrivaNor.PersonDH.UC
{
public class SearchJobs : System.Web.UI.UserControl
{
    public PopDivSelecter DDL_JobTree;
    public PopDivSelecter DDL_TradeTree;
    public PopDivSelecter DDL_City;
    public DropDownList DDL_Salary;
    public DropDownList DDL_JobType;
    public DropDownList DDL_Edu;
    public DropDownList DDL_PublishDate;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            IntSearchCtrls();
        }
    }
    /// <summary>
    /// Each drop-down follows the same order: AddBlankItem is enabled, then IntItems loads that
    /// list's dictionary, then SelectItem is set to a "-不限-" item with an empty value.
    /// </summary>
    private void IntSearchCtrls() {
        DDL_Edu.AddBlankItem = true;
        DDL_Edu.IntItems(DictionaryType.学历);
        DDL_Edu.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "-不限-", Value = "" };

        DDL_JobType.AddBlankItem = true;
        DDL_JobType.IntItems(DictionaryType.职位类型);
        DDL_JobType.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "-不限-", Value = "" };

        DDL_Salary.AddBlankItem = true;
        DDL_Salary.IntItems(DictionaryType.薪水);
        DDL_Salary.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "-不限-", Value = "" };

        DDL_PublishDate.AddBlankItem = true;
        DDL_PublishDate.IntItems(DictionaryType.发布时间);
        DDL_PublishDate.SelectItem = new System.Web.UI.WebControls.ListItem { Text = "-不限-", Value = "" };


        
        // The job tree and city selectors use the grouped view and the trade tree uses the flat
        // view. All three allow at most 3 selections and show "-不限-" as the blank text.
        DDL_JobTree.BlankItemText = "-不限-";
        DDL_JobTree.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
        DDL_JobTree.MaxSelectedItemsNum = 3;
        DDL_JobTree.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.职位树;


        DDL_TradeTree.BlankItemText = "-不限-";
        DDL_TradeTree.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Flat;
        DDL_TradeTree.MaxSelectedItemsNum = 3;
        DDL_TradeTree.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.经济行业;

        DDL_City.BlankItemText = "-不限-";
        DDL_City.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
        DDL_City.MaxSelectedItemsNum = 3;
        DDL_City.DictionaryType = BrivaNor.Model.Dictionary.Enums.DictionaryType.地区树;
    }
}
}
