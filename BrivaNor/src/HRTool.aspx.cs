/*
 * Only records the load start time on Model_Time and copies the configured default_style into
 * s_style for the markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using ClassLibrary1;
using HHLimit;

namespace BrivaNor
{
    public class HRTool : Class1
    {
        protected HtmlForm form1;
        protected ascx_PageTop PageTop;
        protected ascx_PageFooter PageFooter;

        ClassLibrary1.UIConfig UI = new ClassLibrary1.UIConfig();

        public string s_style;
        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = DateTime.Now;
            s_style = UI.default_style;
        }
    }
}
