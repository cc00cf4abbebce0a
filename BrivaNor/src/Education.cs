/*
 * Admin page that lists education types and saves edits to their name and integral value. An
 * "edit" action posts three comma-joined arrays. The updates are built as one batch of statements
 * and sent in a single call, and the page answers with "1". Any other request binds the
 * EducationType table to the repeater on first load.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace BrivaNor
{
    public partial class Education : Class1
    {

        private string session;
      
        protected void Page_Load(object sender, EventArgs e)
        {

            AdminLogin();

            if (q("action") == "edit")
            {
                // Names and integrals keep empty entries, so their positions line up with the IDs.
                // Values must not contain commas, because every comma is split on.
                string[] strName = Request["eduname[]"].Split(new char[] { ',' }, StringSplitOptions.None);
                string[] strInt = Request["eduint[]"].Split(new char[] { ',' }, StringSplitOptions.None);
                string[] Id = Request["id[]"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                string sql = null;
                // Example: eduname[]="A,B", eduint[]="5,10", id[]="3,7" gives two statements: id 3
                // becomes A/5 and id 7 becomes B/10.
                for (int i = 0; i < Id.Length; i++)
                {
                    sql += "update EducationType set name='" + MyFormatstr(strName[i]) + "', integral='" + MyFormatstr(strInt[i]) + "' where id=" + Convert.ToInt32(Id[i]) + ";";
                }

                BrivaNor.Code.DbHelper.ExecuteNonQuery(CommandType.Text, sql);
               
                Response.Write(1);
                // Ending the response here keeps the edit call from reaching the data binding
                // below.
                Response.End();
            }
            if (!IsPostBack)
            {
                DataTable dtSet = MyDataSet("select * from EducationType","tb").Tables[0];
                eduRP.DataSource = dtSet;
                eduRP.DataBind();
            }
        }
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
    }
}
