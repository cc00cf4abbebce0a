/*
 * Adds to the DownloadedResumes page class a Repeater field and a Class1 field set to a new
 * instance for each page object.
 */
using System.Collections.Generic;
using ClassLibrary1;
using BrivaNor.Model.Company.Download.Model;

namespace BrivaNor.Company.Recruitment
{
    public partial class DownloadedResumes : System.Web.UI.Page
    {
        
        protected global::System.Web.UI.WebControls.Repeater grouplayerList;
        
        Class1 c1 = new Class1();
    }
}
