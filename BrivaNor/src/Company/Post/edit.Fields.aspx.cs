/*
 * Adds two fields to the Edit page's partial class: a public DataRow, and a Class1 instance that
 * is created anew with each page object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
 
 
 
 
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Company.Department.Model;
using BrivaNor.Code;
using BrivaNor.UC.Ctrls;
using System.Data;



namespace BrivaNor.Company.Post
{
    public partial class Edit : System.Web.UI.Page
    {
        public DataRow drow;
        Class1 c1 = new Class1();
    }
}
