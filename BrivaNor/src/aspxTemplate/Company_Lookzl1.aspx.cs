/*
 * Renders a company's profile page for the pn value. It shows the company row, its invite_info
 * rows, ten randomly ordered companies, and up to ten recent other companies with the matching
 * famous value. Values from the first company row are exposed to the markup through the public s_
 * fields. getTitle formats a post title while rows are being bound.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace BrivaNor.aspxTemplate
{
public partial class Company_Lookzl1 : Class1
{

 public string s_style;
               public string s_mapKey;
                public string s_isPast;
                  public string s_qyname;
                  public string s_qyhttp;
private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();

protected void Page_Load(object sender, EventArgs e)
{
// Records the current time in HHLimit.Model_Time.StartTime before any queries run.
HHLimit.Model_Time.StartTime = System.DateTime.Now;
s_style = UI.default_style;

 string qypname=q("pn");


// The pn value is embedded in the query after EscapeSql doubles its single quotes.
DataTable table = MyDataSet("select * from Company_Basemeans where pname = '"+EscapeSql(qypname)+"'", "muban1RP1",true).Tables[0];
Rp1.DataSource = table.DefaultView;
Rp1.DataBind();
if (table.Rows.Count > 0)
{
s_isPast=table.Rows[0]["isPast"].ToString();
s_mapKey =table.Rows[0]["mapkey"].ToString();
s_qyname=table.Rows[0]["qyname"].ToString();
s_qyhttp=table.Rows[0]["qyhttp"].ToString();
}

// qyzz and lxfs bind to the same view of invite_info, matched on qyname using the pn value.
DataTable table2 = MyDataSet("select * from invite_info where qyname='"+EscapeSql(qypname)+"'", "mubanqyzz",true).Tables[0];
qyzz.DataSource = table2.DefaultView;
qyzz.DataBind();
lxfs.DataSource = table2.DefaultView;
lxfs.DataBind();

// order by newid() produces a different random set of ten on each load.
VIPCompany.DataSource = MyDataSet ("select top 10 [pname],[qyname] from Company_Basemeans order by newid()", "vipTable").Tables[0].DefaultView; 
VIPCompany.DataBind();

Rp4.DataSource = MyDataSet("select top 10 [pname],[qyname] from [Company_Basemeans] where pname <> '"+EscapeSql(qypname)+"' and famous = '普通' order by id desc", "t4", true).Tables[0].DefaultView; 
Rp4.DataBind();
}
/// <summary>
/// Relies on Eval, so it works only while a row is being data-bound. A DBNull overtime makes the
/// DateTime cast throw.
/// </summary>
public string getTitle() { 
 string ret = Eval("zpzw").ToString();
 if ((DateTime)Eval("overtime") < DateTime.Now) {
     ret = Eval("zpzw").ToString() + " [已经停止招聘]";
    }
 return ret;
}

private static string EscapeSql(string value)
{
    // Doubles each single quote, e.g. O'Neil becomes O''Neil; null is returned unchanged.
    return value == null ? null : value.Replace("'", "''");
}

}
}
