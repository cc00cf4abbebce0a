/*
 * Shows admins a paged list of qygoldmanage rows, 20 per page. Each row is left-joined to
 * Company_Basemeans on qyname = pname, so that the company name appears even when no company row
 * matches. qyCountGold exposes the sum of qygold across all rows. The data is loaded only on the
 * first request.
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
using ClassLibrary1;
 

namespace BrivaNor.Admin
{
    public class qyGoldManage : Class1
    {
        protected HtmlForm form1;
        protected Repeater qygoldList;
        protected HtmlGenericControl paging;

        Code.Admin CA = new Code.Admin();
        /// <summary>
        /// 当前管理员名称
        /// </summary>
        public string adminlogName;
        /// <summary>
        /// 企业的总点卡
        /// </summary>
        public int qyCountGold;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();  //检查是否已经登陆
            //检查是公司简介管理权限所有用户
            adminlogName = Request.Cookies["AdminUser"]["name"];
            if (CA.Exists_Purview(adminlogName, "13"))
            {
                NoPurview();  //转到无权限页面。
                return;
            }
            if (!IsPostBack)
            {
                //计算出企业的总点卡：
                object sumGold = Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, "select sum(qygold) from qygoldmanage");
                // SUM over an empty table returns DBNull, which becomes 0 here. Convert.ToInt32
                // throws if the sum is outside the int range.
                qyCountGold = (sumGold == null || sumGold == DBNull.Value) ? 0 : Convert.ToInt32(sumGold);
                //页面设置
                int page = Convert.ToInt32(Request.QueryString["Page"]);//获取客户端传递过来的当前页码数
                int page_all, page_now;  //所有页面数量、当前页码
                int pageSize = 20; //分页大小设置
                // This call takes no filter string, so every row is paged. The two out values are
                // handed to Pagination as page, page_now, page_all.
                DataTable dt = Paginator.MyExecutePage("t1.*, t2.qyname AS t2qyname", "qygoldmanage t1 left join Company_Basemeans t2 on (t1.qyname=t2.pname)", "t1.id", "t1.id desc", page, pageSize, out page_all, out page_now);
                //绑定数据记录信息
                qygoldList.DataSource = dt.DefaultView;
                qygoldList.DataBind();
                paging.InnerHtml = Paginator.Pagination(page, page_now, page_all);
            }
        } 
    }
}
