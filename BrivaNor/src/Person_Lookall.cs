/*
 * Shows a person's full profile and job intentions. The person is found by the pname query value,
 * or by numeric id when pname is empty. The profile row binds RB1, the person's WillJob rows bind
 * qzyx, and lookcount rises by one on each view that gets that far. A missing profile redirects to
 * the home page, and a missing job intention closes the window; both happen before the counter
 * changes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BrivaNor.Code;
using System.Data;

namespace BrivaNor
{
    public class Person_Lookall : Class1
    {
        public int _lxfs_time = -1;

        public string urlid = "";
        public string url_nameid = "";
        public string _ShoworDisable = "";
        public string s_username = "";
        public string nameid = "";
        public string s_userJob ="";
        public string s_qyUser = "";
        public string willtime = "";
        public string s_style = "";

        public string _dayorAn = "";
        /// <summary>
        /// 当前Url
        /// </summary>
        public string cookurl = "";
        public string returnurl;

        private BrivaNor.BLL.Config.UIConfig UI = new BrivaNor.BLL.Config.UIConfig();
        public int uid;

        protected HtmlForm form1;
        protected HtmlGenericControl allfrom;
        protected Repeater RB1;
        protected Repeater qzyx;
        protected ascx_PageFooter Footer;

        protected void Page_Load(object sender, EventArgs e)
        {
            string s = "系统设置了查看简历需要付费 <b style='color:red'>" + Application["PageLookMoneyText"] + "</b> 点，或超出了您的套餐查看范围。是否继续付费查看？<br /><br /><a href='../Person_Lookzl2.aspx?m=m&id=" + q("id") + "' title='查看联系方式'><img src='/images/looklxfs.gif' alt='查看联系方式' border='0' /></a>";
            string z = "点击以下按钮获取求职者联系方式。<br /><a href='../Person_Lookzl2.aspx?id=" + q("id") + "' title='查看联系方式'><img src='/images/looklxfs.gif' alt='查看联系方式' border='0' /></a>";

            HHLimit.Model_Time.StartTime = DateTime.Now;

            //模板样式调用
            s_style = UI.default_style;

            cookurl = Request.Url.AbsolutePath;
            string selectSql;
            string z2 = q("pname");
            if (z2 == "")
            {
                // When no pname is given, id must be numeric text, because Convert.ToInt32 throws
                // otherwise.
                int z3 = Convert.ToInt32(q("id"));
                uid = Convert.ToInt32(q("id"));
                selectSql = "select [pname],[realname],[templatenum],[showordisable] from [Person_Basemeans] where id=" + z3;
            }
            else
            {
                selectSql = "select [pname],[realname],[templatenum],[showordisable] from [Person_Basemeans] where pname='" + SqlText(z2) + "'";
            }
            DataTable dr = MyDataSet(selectSql, "tb1").Tables[0];
            if (dr.Rows.Count > 0)
            {
                // Only pname is taken from this lookup; the full profile row is read again below
                // by that name.
                nameid = dr.Rows[0]["pname"].ToString();
            }
            else
            {
                JsWindows("该会员还未填写求职意向", "../default.aspx");
                return;
            }
            DataTable da;

            string nmJb = "SELECT * FROM [Person_Basemeans] where pname='" + SqlText(nameid) + "'";
            da = MyDataSet(nmJb, "PersonRB1").Tables[0];
            // A row exists here because the same pname was just found.
            url_nameid = da.Rows[0]["id"].ToString();
            _ShoworDisable = da.Rows[0]["ShoworDisable"].ToString();
            RB1.DataSource = da.DefaultView;
            RB1.DataBind();
            // Rows[0] throws when the person has no WillJob row, and the catch turns that into the
            // alert-and-close path.
            try
            {
                string selectSql1 = "select * from WillJob where pname='" + SqlText(nameid) + "'";
                DataTable da1 = MyDataSet(selectSql1, "qzyx").Tables[0];
                // willtime takes AddTime from the first WillJob row only, even when several rows
                // bind to qzyx.
                willtime = da1.Rows[0]["AddTime"].ToString();
                qzyx.DataSource = da1.DefaultView;
                qzyx.DataBind();
            }
            catch
            {
                JsWindowsAndClose("该会员还未填写求职意向，不可查看。");
                return;
            }
            
            //会员浏览人数加1
            string sp2 = "update [Person_Basemeans] set lookcount=lookcount+1 where pname='" + SqlText(nameid) + "'";
            // Reached only after both queries succeed, so a view that ends in a redirect or a
            // closed window is not counted.
            MysqlExecute(sp2);
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
