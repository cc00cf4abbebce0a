/*
 * Builds the resume search landing page for company users. Page_Load marks both navigation bars on
 * every request. On the first request only, it fills the search filters through IntSearchCtrls and
 * binds four repeaters: a recommended job tree, the 20 newest resumes, the full trade tree and the
 * top-level job tree. Postbacks skip all of this binding.
 */
using System;
using System.Web.UI.WebControls;

using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Person.Resume.Enums;
using BrivaNor.Model.Dictionary.Model;
using BrivaNor.Model.Person.Resume.Model;

using BrivaNor.BLL.Dictionary;
using BrivaNor.BLL.Person;

using System.Linq;
using System.Web.UI;

using LitJson;
using BrivaNor.BLL.CommonFunction.Str;
using System.Data;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor.BLL.Company;
using System.Data.SqlClient;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model;


namespace BrivaNor.CompanyDH
{
    public class Default : System.Web.UI.Page
    {
        protected BrivaNor.UC.Common.Nav Nav1;
        protected UC.SubNav SubNav1;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Experience;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_JobTree;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Age;
        protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_ExpectCity;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_Sex;
        protected BrivaNor.UC.Ctrls.DropDownList DDL_PublishDate;
        protected BrivaNor.UC.AD.FastAD FastAD1;
        protected System.Web.UI.WebControls.Repeater rp_recommand_job_tree;
        protected System.Web.UI.WebControls.Repeater rp_Resumes;
        protected System.Web.UI.WebControls.Repeater rp_trade_tree;
        protected System.Web.UI.WebControls.Repeater rp_job_tree;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both navigation items are set outside the IsPostBack check, so they are applied on
            // postbacks too.
            Nav1.CurrentNavItem = BrivaNor.UC.Common.NavItem.FindPerson;
            SubNav1.CurrentNavItem = UC.NavItem.Search;

            if (!IsPostBack)
            {
                IntSearchCtrls();

                rp_recommand_job_tree.DataSource = Common.JobTree_IndexSearch();
                rp_recommand_job_tree.DataBind();

                // Asks for the LatestResume list with 20 passed as the second argument; ListType
                // is the only property set on the search key.
                rp_Resumes.DataSource = Resumes.List4Show_Mini(
                    new ResumeSearchKey() { ListType = ResumeListType.LatestResume }
                    , 20);
                rp_Resumes.DataBind();

                rp_trade_tree.DataSource = DBDictionary.GetDicData(DictionaryType.TradeTree);
                rp_trade_tree.DataBind();

                // Keeps only dictionary items whose PID is the string "0", the roots of the job
                // tree; children, whose PID holds a parent's Value, are left out.
                rp_job_tree.DataSource = DBDictionary.GetDicData(DictionaryType.JobTree)
                    .Where(x => x.PID == "0").ToList(); ;
                rp_job_tree.DataBind();

            }
        }



        #region 初始化简历搜索控件
        /// <summary>
        /// Sets up the seven search filters. Each of the five dropdowns gets AddBlankItem before
        /// IntItems loads its dictionary type, then preselects an item with an empty Value, so an
        /// untouched filter carries an empty string. The two pop-up selectors show their trees
        /// grouped and allow at most three picks each.
        /// </summary>
        void IntSearchCtrls()
        {
            //1.工作经验
            DDL_Experience.AddBlankItem = true;
            DDL_Experience.IntItems(DictionaryType.ExpType);
            DDL_Experience.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            //2.学历
            DDL_Edu.AddBlankItem = true;
            DDL_Edu.IntItems(DictionaryType.EduType);
            DDL_Edu.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            //3.年龄
            DDL_Age.AddBlankItem = true;
            DDL_Age.IntItems(DictionaryType.ResumeAge);
            DDL_Age.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            //4.性别
            DDL_Sex.AddBlankItem = true;
            DDL_Sex.IntItems(DictionaryType.Sex);
            DDL_Sex.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            //5.简历发布时间
            DDL_PublishDate.AddBlankItem = true;
            DDL_PublishDate.IntItems(DictionaryType.ResumePublishDate);
            DDL_PublishDate.SelectItem = new ListItem() { Text = "-不限-", Value = "" };
            //6.期望的职位
            DDL_JobTree.BlankItemText = "-不限-";
            DDL_JobTree.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_JobTree.MaxSelectedItemsNum = 3;
            DDL_JobTree.DictionaryType = DictionaryType.JobTree;
            //7.期望的城市
            DDL_ExpectCity.BlankItemText = "-不限-";
            DDL_ExpectCity.ViewType = BrivaNor.UC.Ctrls.PopDivSelecterViewType.Group;
            DDL_ExpectCity.MaxSelectedItemsNum = 3;
            DDL_ExpectCity.DictionaryType = DictionaryType.CityTree;
        }
        #endregion        
    }
}
