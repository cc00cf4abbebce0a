/*
 * Builds the mobile job search form. On the first request it fills seven DropDownList4Search
 * controls, each from its own dictionary type: education, employment type, salary, publish date,
 * job, trade and city. Postbacks skip this fill.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrivaNor.M.PersonDH
{
    public partial class Search : System.Web.UI.Page
    {
        protected void Page_Load( object sender, EventArgs e )
        {
            if( !IsPostBack )
                IntSearchCtrls();
        }

        /// <summary>
        /// 初始化问题搜索控件
        /// </summary>
        private void IntSearchCtrls()
        {
            // Each IntItems call receives the dictionary type whose entries that dropdown should
            // offer; the three tree-like lists (job, trade, city) are filled after the four flat
            // ones.
            DDL_Edu.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Education );
            DDL_JobType.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.EmploymentType );
            DDL_Salary.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Salary );
            DDL_PublishDate.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.PublishDate );


            DDL_JobTree.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Job );
            DDL_TradeTree.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.Trade );
            DDL_City.IntItems( BrivaNor.Model.Dictionary.Enums.DictionaryType.City );
        }


    }
}
