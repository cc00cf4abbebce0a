/*
 * Adds the c1 instance and the public DataRow drow to the UC_Edit partial class, where the class's
 * other members can use them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.Model.Dictionary.Enums;
using BrivaNor.Model.Person.Resume.Enums;
using System.Data;
using BrivaNor.BLL.CommonFunction.Data;
using BrivaNor.Model.Person.Resume.Model;
using BrivaNor.Code;



namespace BrivaNor.Person.WillJob
{
    public partial class UC_Edit : System.Web.UI.UserControl
    {
        Class1 c1 = new Class1();

        public DataRow drow;
    }
}
