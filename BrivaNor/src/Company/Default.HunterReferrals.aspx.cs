/*
 * Fills the referral grid on the company home page with the five newest hunter_ztTable rows whose
 * qyName equals the logged-in account's username, joined to candidate, job posting and hunter
 * data. It then shows either the list panel or the empty-state panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BrivaNor.Model.Company;
using BrivaNor.DAL.Basic;
using BrivaNor.DAL;
using BrivaNor.Model;
using BrivaNor.BLL;
using BrivaNor.Code;
using BrivaNor.ascx;

namespace BrivaNor.Company
{
public partial class Default : System.Web.UI.Page
{
    private void Hunter_ztTable()
    {
        DataTable dt = BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, "select top 5 pb.realname, pb.workhis, pb.sex, zt.*,  zt.id as ztid, ii.zpzw, hp.username from hunter_ztTable zt join willjob w on (zt.person=w.id) join Person_Basemeans pb on (pb.pname=w.pname) join invite_info ii on (ii.id=zt.inviteID) join Hunter_Person hp on (hp.id=zt.HunterID) where zt.qyName=@qyName order by zt.id desc", new DbParameter[] { new SqlParameter("@qyName", BrivaNor.BLL.Company.Account.GetCurrentUserUsername()) });
        ItemList.DataSource = dt;
        ItemList.DataBind();//绑定数据到列表
        // Only one panel is switched on here; the other keeps whatever visibility the markup gives
        // it.
        if (dt.Rows.Count > 0)
        {
            Hunter_ztList.Visible = true;
        }
        else
        {
            Hunter_ztPanel.Visible = true;
        }
    }
}
}
