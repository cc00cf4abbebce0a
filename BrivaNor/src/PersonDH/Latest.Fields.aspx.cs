/*
 * Declares the search-filter controls of the Latest page's partial class: two PopDivSelecter
 * pickers and four drop-down lists. It also adds a Class1 instance that is created with each page
 * object.
 */
using System;
using System.Web.UI.WebControls;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Post.Enums;
namespace BrivaNor.PersonDH
{
public partial class Latest : System.Web.UI.Page
{
    protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_TradeTree;
    protected BrivaNor.UC.Ctrls.PopDivSelecter DDL_City;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_Salary;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_JobType;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_Edu;
    protected BrivaNor.UC.Ctrls.DropDownList DDL_PublishDate;

    Class1 c1 = new Class1();
}
}
