/*
 * Renders a company profile chosen by the "pn" query value. It loads the company row and that
 * company's postings, and exposes a few company fields to the markup. Side lists show ten random
 * companies and the ten newest ordinary companies other than this one. getTitle runs during data
 * binding to mark postings whose closing time has passed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HHLimit;

namespace BrivaNor.aspxTemplate
{
    public partial class Company_Lookzl1 : Class1
    {
        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public string s_style, s_mapKey, s_isPast, s_qyname, s_qyhttp;

        protected void Page_Load(object sender, EventArgs e)
        {
            Model_Time.StartTime = System.DateTime.Now;

            s_style = UI.default_style;

            // Single quotes are doubled so pn can sit inside the quoted SQL literals below, and a
            // missing pn becomes an empty string.
            string pn = (q("pn") ?? "").Replace("'", "''");
            DataTable aa = MyDataSet("select * from Company_Basemeans where pname = '" + pn + "'", "muban1RP1", true).Tables[0];
            Rp1.DataSource = aa.DefaultView;
            Rp1.DataBind();
            // With no matching company the public fields stay null.
            if (aa.Rows.Count > 0)
            {
                s_isPast = aa.Rows[0]["isPast"].ToString();
                s_mapKey = aa.Rows[0]["mapkey"].ToString();
                s_qyname = aa.Rows[0]["qyname"].ToString();
                s_qyhttp = aa.Rows[0]["qyhttp"].ToString();
            }

            DataTable qunzz = MyDataSet("select * from invite_info where qyname='" + pn + "'", "mubanqyzz", true).Tables[0];
            qyzz.DataSource = qunzz.DefaultView;
            qyzz.DataBind();
            lxfs.DataSource = qunzz.DefaultView;
            lxfs.DataBind();

            VIPCompany.DataSource = MyDataSet("select top 10 [pname],[qyname] from Company_Basemeans order by newid()", "vipTable").Tables[0].DefaultView;
            VIPCompany.DataBind();

            Rp4.DataSource = MyDataSet("select top 10 [pname],[qyname] from [Company_Basemeans] where pname <> '" + pn + "' and famous = '普通' order by id desc", "t4", true).Tables[0].DefaultView;
            Rp4.DataBind();
        }

        public string getTitle()
        {
            string title = this.Eval("zpzw").ToString();
            object expireDate = this.Eval("overtime");
            // The stopped-hiring suffix is appended only when overtime is earlier than now.
            if ((DateTime)expireDate < DateTime.Now)
            {
                title = this.Eval("zpzw").ToString() + " [已经停止招聘]";
            }
            return title;
        }
    }
}
