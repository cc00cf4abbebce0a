/*
 * On the first request, fills five filter repeaters, each with the items of one dictionary type
 * read through DBDictionary.GetDicData, so each repeater makes its own lookup.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BrivaNor.CompanyDH.UC
{
    public partial class Filter : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only when the request is not a postback means postbacks skip all five
            // dictionary lookups and the rebinding.
            if (!IsPostBack)
            {
                rp_Filter_PublishDate.DataSource = BLL.Dictionary.DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.求职信息发布时间);
                rp_Filter_PublishDate.DataBind();

                rp_Filter_Exp.DataSource = BLL.Dictionary.DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.工作年限要求);
                rp_Filter_Exp.DataBind();

                rp_Filter_Age.DataSource = BLL.Dictionary.DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.求职者身份);
                rp_Filter_Age.DataBind();

                rp_Filter_Edu.DataSource = BLL.Dictionary.DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.学历要求);
                rp_Filter_Edu.DataBind();

                rp_Filter_JobType.DataSource = BLL.Dictionary.DBDictionary.GetDicData(Model.Dictionary.Enums.DictionaryType.工作性质要求);
                rp_Filter_JobType.DataBind();
            }
        }
    }
}
