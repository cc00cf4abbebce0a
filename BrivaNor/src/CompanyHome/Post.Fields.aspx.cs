/*
 * Adds two public string fields to the partial Post page class, one of them initialised to the
 * text "1".
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.UC.Common;
using System.Data.SqlClient;
using BrivaNor.BLL.Company;
using BrivaNor.Code;
using BrivaNor.BLL;
using BrivaNor;

namespace BrivaNor.CompanyHome
{
    public partial class Post
    {
        public string _city = "";
        public string zprs = "1";
}
}
