/*
 * Sets up the job search filters on the first GET: four dictionary-backed drop-down lists and
 * three pop-up tree selecters. The drop-downs cover education, work type, wages and publish date;
 * the selecters cover job category, trade and city. Each drop-down gets a blank item and starts on
 * a "-不限-" entry whose value is empty, so an untouched filter submits an empty value. The control
 * fields are public, so code outside the control can read the selections.
 */
using System;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.Dictionary;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Post.Model;
using System.Web.UI.WebControls;
using BrivaNor.Model.User;

using BrivaNor.UC.Ctrls;

namespace BrivaNor.PersonDH.UC
{
    public class SearchJobs : System.Web.UI.UserControl
    {
        public PopDivSelecter DDL_JobTree;
        public PopDivSelecter DDL_TradeTree;
        public PopDivSelecter DDL_City;
        public BrivaNor.UC.Ctrls.DropDownList DDL_Salary;
        public BrivaNor.UC.Ctrls.DropDownList DDL_JobType;
        public BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
        public BrivaNor.UC.Ctrls.DropDownList DDL_PublishDate;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                IntSearchCtrls();
            }

        }


        private void IntSearchCtrls()
        {
            //学历
            {
                DDL_Edu.AddBlankItem = true;
                DDL_Edu.IntItems(DictionaryType.Education);
                DDL_Edu.SelectItem = new ListItem()
                {
                    Text = "-不限-",
                    Value = ""
                };
            }

            //工作性质
            {
                DDL_JobType.AddBlankItem = true;
                DDL_JobType.IntItems(DictionaryType.WorkType);
                DDL_JobType.SelectItem = new ListItem()
                {
                    Text = "-不限-",
                    Value = ""
                };
            }

            //薪资待遇
            {
                DDL_Salary.AddBlankItem = true;
                DDL_Salary.IntItems(DictionaryType.Wages);
                DDL_Salary.SelectItem = new ListItem()
                {
                    Text = "-不限-",
                    Value = ""
                };
            }

            {
                // The publish date filter is set up the same way as the three lists above.
                DDL_PublishDate.AddBlankItem = true;
                DDL_PublishDate.IntItems(DictionaryType.PublishDate);
                DDL_PublishDate.SelectItem = new ListItem()
                {
                    Text = "-不限-",
                    Value = ""
                };
            }
            //职位类别
            {
                // Each selecter allows at most three picks. JobTree and City show grouped items,
                // while TradeTree uses a flat list; the blank text labels the state where nothing
                // is picked.
                DDL_JobTree.BlankItemText = "-不限-";
                DDL_JobTree.ViewType = PopDivSelecterViewType.Group;
                DDL_JobTree.MaxSelectedItemsNum = 3;
                DDL_JobTree.DictionaryType = DictionaryType.JobTree; //职位类别
            }

            //行业分类
            {
                DDL_TradeTree.BlankItemText = "-不限-";
                DDL_TradeTree.ViewType = PopDivSelecterViewType.Flat;
                DDL_TradeTree.MaxSelectedItemsNum = 3;
                DDL_TradeTree.DictionaryType = DictionaryType.TradeTree; // 行业类别
            }

            //地区类别
            {
                DDL_City.BlankItemText = "-不限-";
                DDL_City.ViewType = PopDivSelecterViewType.Group;
                DDL_City.MaxSelectedItemsNum = 3;
                DDL_City.DictionaryType = DictionaryType.City; // 地区类别
            }
        }
    }


}
