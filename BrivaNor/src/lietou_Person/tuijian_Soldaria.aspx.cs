/*
 * Lists the recommendations the logged-in hunter has sent, ten per page with the newest first. It
 * reads the Person_YPmanage rows that Layer_tuijian writes with whosend set to the hunter enum
 * name and CompanySessName set to the hunter id, joined to the recommended Invite_Info post and
 * the person's Person_Basemeans row. The optional hjobTitle and tuijianDDL values each add one
 * condition. tj_status turns each row's ispast number into an enum name during binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BrivaNor.Model;
using BrivaNor.BLL;
using ClassLibrary1;
using BrivaNor.Code;

namespace BrivaNor.lietou_Person
{
    public partial class tuijian_Soldaria : System.Web.UI.Page
    {
        private Person_YPmanage pyObject = new Person_YPmanage();
        public string paging;
        public int PageSize = 10;
        public int RecordCount;
        public int PageCount;
        public DataTable dt;

        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();
            string hID = Request.Cookies["hunter_person"]["id"];

            if (!IsPostBack)
            {
                // A missing Page value starts at page 1, and a non-numeric one throws.
                int thisPage = Request.QueryString["Page"] == null ? 1 : int.Parse(Request.QueryString["Page"]);
                // del_conditions starts as null, and concatenating null with a string gives the
                // string. When no filter is set, it adds nothing to the where clause.
                string del_conditions = null;

                if (!string.IsNullOrEmpty(c1.q("hjobTitle")))
                {
                    string hjobTitle = c1.q("hjobTitle");
                    // hjobTitle is matched against the person's Professional field, not against
                    // the post's title.
                    del_conditions = del_conditions + " and pb.Professional like '%" + SqlText(hjobTitle) + "%'";
                }
                if (!string.IsNullOrEmpty(c1.q("tuijianDDL")))
                {
                    // The tuijianDDL value is compared as quoted text with the ispast column of
                    // the recommendation row.
                    del_conditions = del_conditions + " and py.ispast='" + SqlText(c1.q("tuijianDDL")) + "' ";
                }

                string order = "py.id desc";

                dt = Paginator.MyExecutePage(
                    @"pb.PName, 
                      py.addtime,
                      py.PostID,
                      pb.RealName, 
                      pb.WorkYears, 
                      pb.Professional, 
                      ii.jobtitle,
                      py.ispast",
                    @"Person_YPmanage py
                       left join Invite_Info ii on(ii.id = py.PostID)
                       left join Person_Basemeans pb on(py.PersonSessName=pb.PName)",
                      "whosend='hunter' and CompanySessName='" + SqlText(hID) + "'" + del_conditions + "",
                      "py.id",
                      order,
                      thisPage,
                      PageSize, out RecordCount, out PageCount);

                this.tuijianList.DataSource = dt;

                paging = Paginator.Hunter_Pagination(thisPage, PageCount, RecordCount);
                this.Page.DataBind();

            }



        }

        /// <summary>
        /// Walks every isPast member and keeps the name of the one whose number equals ispast. A
        /// number with no matching member returns an empty string.
        /// </summary>
        public string tj_status()
        {
            var value = int.Parse(Eval("ispast").ToString());
            var result = "";
            foreach (Person_YPmanage.Enum.isPast ss in Enum.GetValues(typeof(Person_YPmanage.Enum.isPast)))
            {
                if (value == (int)ss)
                {
                    result = ss.ToString();
                }
            }
            return result;
        }

        private Class1 c1 = new Class1();

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
