/*
 * Fills five filter repeaters for the résumé search: publish date, experience, age, education and
 * job type. Each repeater is bound to its own dictionary list, which is fetched from the business
 * layer by type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;

namespace BrivaNor.CompanyDH.UC
{
    public partial class Filter : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The repeaters are bound only on the first request, so the dictionaries are not read
            // again when the page posts back.
            if (!IsPostBack)
            {
                rp_Filter_PublishDate.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(DictionaryType.Toplimit);
                rp_Filter_PublishDate.DataBind();

                rp_Filter_Exp.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(DictionaryType.Experience);
                rp_Filter_Exp.DataBind();

                rp_Filter_Age.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(DictionaryType.Age);
                rp_Filter_Age.DataBind();

                rp_Filter_Edu.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(DictionaryType.Education);
                rp_Filter_Edu.DataBind();

                rp_Filter_JobType.DataSource = BrivaNor.BLL.Dictionary.DBDictionary.GetDicData(DictionaryType.JobType);
                rp_Filter_JobType.DataBind();
            }
        }
    }
}
