/*
 * Fills the job-list filter bar from the database dictionary on first load, binding each of five
 * repeaters to one dictionary type.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BrivaNor.BLL;

namespace BrivaNor.PersonDH.UC
{
    public class Filter : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Repeater rp_Filter_PublishDate;
        protected System.Web.UI.WebControls.Repeater rp_Filter_Salary;
        protected System.Web.UI.WebControls.Repeater rp_Filter_Exp;
        protected System.Web.UI.WebControls.Repeater rp_Filter_Edu;
        protected System.Web.UI.WebControls.Repeater rp_Filter_JobType;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Each repeater takes its items from one dictionary type: publish date from
                // FastSearch, experience from Experience, education from Diplomas, job type from
                // WorkMode, and the salary repeater from WorkingLife.
                rp_Filter_PublishDate.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.FastSearch);
                rp_Filter_PublishDate.DataBind();

                rp_Filter_Exp.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.Experience);
                rp_Filter_Exp.DataBind();

                rp_Filter_Edu.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.Diplomas);
                rp_Filter_Edu.DataBind();

                rp_Filter_JobType.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.WorkMode);
                rp_Filter_JobType.DataBind();

                rp_Filter_Salary.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(BrivaNor.Model.Dictionary.Enums.DictionaryType.WorkingLife);
                rp_Filter_Salary.DataBind();
            }
        }
    }
}
