/*
 * Builds a search landing page: on the first request it sets up the résumé search controls and
 * binds four repeaters. The repeaters hold the recommended job tree, the 40 newest résumés, the
 * trade list and the top-level job categories. IntSearchCtrls gives each dropdown its dictionary
 * items and a preselected blank choice before the page renders. Postbacks skip all of this work.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.Model.StaticPage.Model;
using BrivaNor.BLL.CommonFunction.Xml;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.BLL.CommonFunction.Str;
using BrivaNor.BLL.CommonFunction.Utils;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CustomErr;
using BrivaNor.BLL;
using BrivaNor.BLL.Dictionary;
namespace BrivaNor.CompanyDH
{
    public class Default : System.Web.UI.Page
    {
        #region Controls
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Experience;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Age;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_ExpectCity;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Sex;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_PublishDate;
        protected BrivaNor.UC.AD.FastAD FastAD1;
        #endregion
        #region ReapterControls
        protected Repeater rp_recommand_job_tree;
        protected Repeater rp_Resumes;
        protected Repeater rp_trade_tree;
        protected Repeater rp_job_tree;
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                IntSearchCtrls();
                #region 推荐职位
                rp_recommand_job_tree.DataSource = BrivaNor.BLL.Dictionary.Common.JobTree_IndexSearch();
                rp_recommand_job_tree.DataBind();
                #endregion
                #region 推荐简历
                // Asks for the Latest list type and caps the result at 40 entries; the search key
                // carries no other filter.
                rp_Resumes.DataSource = BrivaNor.BLL.Person.Resumes.List4Show_Mini(new BrivaNor.Model.Person.Resume.Model.ResumeSearchKey()
                {
                    ListType = BrivaNor.Model.Person.Resume.Enums.ResumeListType.Latest
                }, 40);
                rp_Resumes.DataBind();
                #endregion
                #region 行业分类
                rp_trade_tree.DataSource = DBDictionary.GetDicData(DictionaryType.Trade);
                rp_trade_tree.DataBind();
                #endregion
                #region 热门职位
                // Keeps only dictionary entries whose PID is the string "0", which are the roots
                // of the job hierarchy, so child job entries never appear in this repeater.
                rp_job_tree.DataSource = DBDictionary.GetDicData(DictionaryType.Job).Where(x => x.PID == "0").ToList();
                rp_job_tree.DataBind();
                #endregion
            }
        }
        /// <summary>
        /// Each dropdown follows the same order: enable the blank item, load the items for its
        /// dictionary type, then select a blank item whose Value is empty, so the search starts
        /// with no filter on that field.
        /// </summary>
        private void IntSearchCtrls()
        {
            #region 相关搜索控件
            DDL_Experience.AddBlankItem = true;
            DDL_Experience.IntItems(DictionaryType.Experience);
            DDL_Experience.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            DDL_Edu.AddBlankItem = true;
            DDL_Edu.IntItems(DictionaryType.Education);
            DDL_Edu.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            DDL_Age.AddBlankItem = true;
            DDL_Age.IntItems(DictionaryType.Age);
            DDL_Age.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            DDL_Sex.AddBlankItem = true;
            DDL_Sex.IntItems(DictionaryType.Sex);
            DDL_Sex.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            DDL_PublishDate.AddBlankItem = true;
            DDL_PublishDate.IntItems(DictionaryType.ResumeInterval);
            DDL_PublishDate.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            // The city picker is configured through properties rather than IntItems: a blank
            // label, a grouped view, at most three selections, and items drawn from the CityBig
            // dictionary.
            DDL_ExpectCity.BlankItemText = "-不限-";
            DDL_ExpectCity.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_ExpectCity.MaxSelectedItemsNum = 3;
            DDL_ExpectCity.DictionaryType = DictionaryType.CityBig;
            #endregion
        }
    }
}
