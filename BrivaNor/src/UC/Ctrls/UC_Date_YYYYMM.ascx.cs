/*
 * Year and month picker made of two drop-down lists. Page_Load fills nothing. The lists are filled
 * on demand by IntItems, which each setter calls before it selects a value, and the getters return
 * the selected values as strings.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Resources;

namespace BrivaNor.UC.Ctrls
{
    public partial class UC_Date_YYYYMM : System.Web.UI.UserControl
    {
        public string Year
        {
            get { return ddl_year.SelectedValue; }
            set
            {
                // Fills the lists if they are still empty, so the value below has an item to
                // match.
                IntItems();
                   
                try
                {
                    // Setting a value with no matching item throws ArgumentOutOfRangeException; it
                    // is caught, and the previous selection stays.
                    ddl_year.SelectedValue = value;
                }
                catch (Exception)
                { 
                }
            }
        }
        public string Month
        {
            get { return ddl_month.SelectedValue; }
            set
            {
                IntItems();
                    
             try
                {
                    ddl_month.SelectedValue = value;
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Must be set before the first IntItems call, because items are added only while a list is
        /// empty; the extra item has the value -1.
        /// </summary>
        public bool AddBlankItem = false;
       

        protected void Page_Load(object sender, EventArgs e)
        {
            
       

        }
        public void IntItems()
        {
            if (ddl_month.Items.Count == 0)
            {
                if (AddBlankItem) ddl_month.Items.Add(new ListItem { Text = "现在", Value = "-1" });
                for (int i = 1; i <= 12; i++)
                {
                    ddl_month.Items.Add(new ListItem { Text = i + "月", Value = i.ToString() });
                }
            }

            if (ddl_year.Items.Count == 0)
            {
                if (AddBlankItem) ddl_year.Items.Add(new ListItem { Text = "现在", Value = "-1" });
                // Years run from 1950 up to the current year at the moment the list is first
                // filled.
                for (int i = 1950; i <= DateTime.Now.Year; i++)
                {
                    ddl_year.Items.Add(new ListItem { Text = i + "年",Value=i.ToString() });
                }
            }
        }
    }
}
