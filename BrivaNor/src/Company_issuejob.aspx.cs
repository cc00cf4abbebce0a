/*
 * Lets a logged-in company create a job posting in invite_info or, when q("Action") returns
 * "Edit", rewrite the one identified by q("id"). Page_Load runs first on every request. Outside
 * edit mode it compares the company's baoCount in Company_Login with its stored postings, and on
 * the first load it fills the lists and prefills the contact boxes. Button1_Click copies the
 * posted values into the private string fields, then hands off to YGiveMoney, which also deducts
 * from the latest qygoldmanage balance, or to NGiveMoney, which does not. Both paths stamp
 * Company_Basemeans.up_time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;


using ClassLibrary1;

namespace BrivaNor
{
    public partial class Company_issuejob :Class1
    {
        /// <summary>
        /// Filled only on the edit load, from the stored row's zpzw and zpfrom columns.
        /// </summary>
        public string Jobtext;
        public string Fromtext;
        /// <summary>
        /// Request and control values captured by Button1_Click, each passed through SqlEscape or
        /// MyFormatstr, then concatenated into the SQL text built by YGiveMoney and NGiveMoney.
        /// DDL1ID, DDL1, DDL6ID and DDL6 are assigned only when not editing.
        /// </summary>
        private string DDL1ID;
        private string DDL1;
        private string TB1;
        private string TB2;
        private string TB3;
        private string TB6;
        private string RB1;
        private string RB2;
        private string TB4;
        private string DDL2;
        private string DDL3;
        private string DDL4;
        private string DDL4ID;
        private string RB3;
        private string DDL5;
        private string TB5;
        private string DDL6ID;
        private string DDL6;
        private string DDL7;
        private string TB7;
        private string TB8;
        private string TB9;
        private string TB10;
        private string TB11;
        /// <summary>
        /// Today's date as a short date string, stored as addtime and also written to
        /// Company_Basemeans.up_time.
        /// </summary>
        private string addtime;
        private string sqyname2;
        private string lookcount;
        private string sqyfamous;
        /// <summary>
        /// Today plus TB6 days, formatted the same way as addtime.
        /// </summary>
        private string overtime;
        /// <summary>
        /// Set by Page_Load from Company_Login only outside edit mode; it stays null otherwise.
        /// </summary>
        private string baoTimeType;
        /// <summary>
        /// Escaped company login name, used as the qyname or pname key in every query.
        /// </summary>
        private string qy_User;
        private SqlDataReader dr;

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in a SQL literal, e.g.
        /// O'Brien becomes O''Brien; null comes back as null, which string concatenation then
        /// treats as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyqyLogin();
            qy_User = SqlEscape(Request.Cookies["qyUser"]["name"]);
            if (q("Action") != "Edit")//修改时不进行以下检查
            {
                int j = 0;
                int f = 0;
                // With no matching row j stays 0, so j <= f holds for any count and the limit
                // message is given. Example: baoCount 5 with 5 stored postings is blocked, while 4
                // stored postings pass.
                SqlDataReader dr1 = MyDataReader("select baotimetype,baoCount from Company_Login where qyname='" + qy_User + "'");
                if (dr1.Read())
                {
                    // The cast needs baoCount to be a non-null int column.
                    j = (int)dr1[1];
                    baoTimeType = dr1[0].ToString(); 
                }
                dr1.Close();
                dr1.Dispose();
                // Counts every posting of this company, whatever its overtime.
                f = (int)Code.DbHelper.ExecuteScalar(CommandType.Text, "select count(id) from invite_info where qyname='" + qy_User + "'");
                if (j <= f)
                {
                    JsWindows("您的职位数量已经超过上限，请删除不要的职位，或升级身份", "issuejobManage.aspx");
                    return;
                }
            }
            // Lists and prefilled text are set only on the first request; on postback the controls
            // keep what the user entered.
            if (!IsPostBack)
            {
                DDL_ListItem("select * from bumen order by id desc", bumen_DDL);
                dr = MyDataReader("select * from [Company_Basemeans] where pname='" + qy_User + "'");
                if (!dr.Read())
                {
                    JsWindows("请填写完整您的基本资料。", "reg_Basemeans.aspx");

                }
                else
                {
                    // All five profile fields must be non-empty before the contact boxes are
                    // filled.
                    if ((dr["qyname"].ToString() == "") || (dr["qylxr"].ToString() == "") || (dr["qylxmobile"].ToString() == "") || (dr["qyemail"].ToString() == "") || (dr["qydizhi"].ToString() == ""))
                    {
                        JsWindows("请填写完整您的基本资料", "reg_Basemeans.aspx");
                    }
                    else
                    {
                        TextBox8.Text = dr["qylxr"].ToString();
                        TextBox9.Text = dr["qylxmobile"].ToString();
                        TextBox10.Text = dr["qyemail"].ToString();
                        TextBox11.Text = dr["qydizhi"].ToString();
                    }
                }
                dr.Close();
                // Bound before the edit block so the stored langid can be selected from the loaded
                // items.
                DropDownList4.DataSource = MyDataSet("select * from language", "langtb").Tables["langtb"].DefaultView;
                DropDownList4.DataTextField = "langname";
                DropDownList4.DataValueField = "id";
                DropDownList4.DataBind();
                if (q("Action") == "Edit")
                {
                    Label1.Text = "注意！如果只想修改招聘信息，请将“有效期限”改为“0”，以避免不必要的点卡浪费。等确认修改完成后再输入“有效期限”。";
                    Button1.Text = "修 改";
                    int id;
                    // A missing or non-numeric id leaves id at 0; if no row has that id, Rows[0]
                    // throws.
                    int.TryParse(q("id"), out id);
                    DataRow myrow = MyDataSet("select * from [invite_info] where id=" + id, "qid").Tables["qid"].Rows[0];
                    Jobtext = myrow["zpzw"].ToString();
                    Fromtext = myrow["zpfrom"].ToString();
                    // The numbers are positions in the invite_info column order, so reordering the
                    // table's columns shifts every one of these assignments.
                    RadioButtonList1.SelectedValue = myrow[3].ToString();
                    TextBox1.Text = myrow[4].ToString();
                    RadioButtonList2.SelectedValue = myrow[5].ToString();
                    TextBox2.Text = myrow[6].ToString();
                    TextBox3.Text = myrow[7].ToString();
                    TextBox4.Text = myrow[8].ToString();
                    DropDownList2.SelectedValue = myrow[9].ToString();
                    DropDownList3.SelectedValue = myrow[10].ToString();
                    DropDownList4.SelectedValue = myrow[11].ToString();
                    DropDownList5.SelectedValue = myrow["zpzz"].ToString();
                    TextBox5.Text = myrow[15].ToString();
                    DropDownList7.SelectedValue = myrow[18].ToString();
                    TextBox6.Text = myrow[19].ToString();
                    // Reverses the HtmlEncode applied to this field when it is saved.
                    TextBox7.Text = Server.HtmlDecode(myrow[20].ToString());
                    // Replaces the contact values taken from the profile with the ones stored on
                    // the posting.
                    TextBox8.Text = myrow[21].ToString();
                    TextBox9.Text = myrow[22].ToString();
                    TextBox10.Text = myrow[23].ToString();
                    TextBox11.Text = myrow[24].ToString();
                }

            }
        }


        protected void Button1_Click(object sender, EventArgs e)
        {
            // Position and location come from raw form fields only for new postings; the update
            // statements leave zpzw and zpfrom unchanged.
            if (q("Action") != "Edit")
            {
                string zw = MyFormatstr(Request["keyword"]);
                // A typed keyword other than the placeholder becomes the title, keeping only the
                // id from position. position is expected as "name,id", so "Sales,12" gives DDL1
                // "Sales" and DDL1ID "12"; a value with no comma makes index 1 throw.
                if (zw != "自定义职位名" && Request["position"] != "")
                {
                    DDL1ID = SqlEscape(Request["position"].Split(',')[1]);
                    DDL1 = zw;
                }
                else
                {
                    // Without a custom keyword, an empty name part in position stops the submit.
                    string[] Pos = Request["position"].Split(',');
                    if (Pos[0] == "")
                    {
                        JsWindows("请选择工作岗位");
                        return;
                    }
                    DDL1ID = SqlEscape(Pos[1]);
                    DDL1 = SqlEscape(Pos[0]);
                }
                // Same "name,id" layout as position, checked the same way.
                string[] workset = Request["workadd"].Split(',');
                if (workset[0] == "")
                {
                    JsWindows("请选择工作地点！");
                    return;
                }
                DDL6ID = SqlEscape(workset[1]);
                DDL6 = SqlEscape(workset[0]);
            }
            RB1 = SqlEscape(RadioButtonList1.SelectedValue);
            TB1 = MyFormatstr(TextBox1.Text);
            RB2 = SqlEscape(RadioButtonList2.SelectedValue);
            TB2 = MyFormatstr(TextBox2.Text);
            TB3 = MyFormatstr(TextBox3.Text);
            TB4 = MyFormatstr(TextBox4.Text);
            DDL2 = SqlEscape(DropDownList2.SelectedValue);
            DDL3 = SqlEscape(DropDownList3.SelectedValue);
            DDL4ID = SqlEscape(DropDownList4.SelectedValue);
            // The language id and its trimmed display text are stored separately as langid and
            // lang.
            DDL4 = SqlEscape(DropDownList4.SelectedItem.Text.Trim());
            // Stores the item text rather than the value and needs an item to be selected.
            RB3 = SqlEscape(RadioButtonList3.SelectedItem.Text);
            DDL5 = SqlEscape(DropDownList5.SelectedItem.Text);
            TB5 = MyFormatstr(TextBox5.Text);
            DDL7 = SqlEscape(DropDownList7.SelectedItem.Text.Trim());
            TB6 = MyFormatstr(TextBox6.Text);
            // Encoded before storage; Page_Load decodes it for editing.
            TB7 =MyFormatstr(Server.HtmlEncode(TextBox7.Text));
            TB8 = MyFormatstr(TextBox8.Text);
            TB9 = MyFormatstr(TextBox9.Text);
            TB10 = MyFormatstr(TextBox10.Text);
            TB11 = MyFormatstr(TextBox11.Text);
            addtime = System.DateTime.Now.ToShortDateString();
            // TB6 is a number of days; text that is not an integer throws here, before the try
            // below, so its handler does not catch it. Example: TB6 "30" sets overtime to thirty
            // days from today.
            DateTime dt= DateTime.Now.AddDays(Convert.ToInt32(TB6));
            overtime = dt.ToShortDateString();//过期时间
            
            // Rows[0] requires a Company_Basemeans row for this login; its qyname and famous are
            // copied onto the posting.
            DataRow dr2 = MyDataSet("select qyname,famous from [Company_Basemeans] where pname = '" + qy_User + "'", "sqyname2").Tables[0].Rows[0];
            sqyname2 = SqlEscape(dr2[0].ToString());
            // New postings start with a view count of zero.
            lookcount = "0";
            sqyfamous = SqlEscape(dr2[1].ToString());
            try
            {
                // Charging applies only when this application value is "1" and baoTimeType equals
                // the one service type named below. When Action is Edit, Page_Load leaves
                // baoTimeType null, so NGiveMoney is called then. A missing application value
                // throws here and is reported by the catch.
                if (Application["PageGiveGold"].ToString() == "1")
                {
                    if (baoTimeType == "普通服务")
                    {
                        YGiveMoney();
                    }
                    else
                    {
                        NGiveMoney();
                    }
                }
                else
                {
                    NGiveMoney();
                }
            }
            catch (Exception err)
            {
                // Appends the exception message to the text passed to JsWindows.
                JsWindows("系统出错，请联系管理员。" + err.Message, "Default.aspx");
                return;
            }
            finally
            {
                // Runs after success, an early return or a caught error alike.
                MyCloseConn();
            }
        }
        /// <summary>
        /// Charges one unit per day of TB6, discounted by length, before writing. The balance is
        /// the qygold of the newest qygoldmanage row for the company. Each charge adds a new row
        /// instead of changing old ones, so the next call reads the result.
        /// </summary>
        protected void YGiveMoney()
        {
            string cmdstr;
            // Both branches work out the charge the same way; only the posting statement and the
            // ledger label differ.
            if (q("Action") == "Edit")
            {
                int id;
                int.TryParse(q("id"), out id);
                DataRow dr = MyDataSet("select [qygold] from [qygoldmanage] where qyname='" + qy_User + "' order by id desc", "drgold").Tables[0].Rows[0];
                Int32 qgold;
                qgold = Convert.ToInt32(dr[0]);
                Int32 addqgold = Convert.ToInt32(TB6);
                // Sufficiency is tested against the undiscounted cost and must leave more than
                // zero. A balance of 50 with 60 days is refused even though the 0.8 rate would
                // cost 48.
                Int32 snum= qgold - addqgold;
                if (snum<=0)
                {
                    JsWindows("发布信息所需的点卡不足，请您充值后继续该操作！", "goldManage.aspx");
                    return;
                }
                // Tiers are full price up to 30 days, 0.8 for 31 to 89, 0.7 for 90 to 179 and 0.6
                // from 180. Convert.ToInt32 rounds the product to the nearest integer. Example:
                // balance 100 with 45 days passes the check (100 - 45 = 55) and stores 100 - 36 =
                // 64.
                if (addqgold > 30 && addqgold < 90)
                {
                    snum = qgold - Convert.ToInt32(addqgold * 0.8);
                }
                if (addqgold >= 90 && addqgold < 180)
                {
                    snum = qgold - Convert.ToInt32(addqgold * 0.7);
                }
                if (addqgold >=180)
                {
                    snum = qgold - Convert.ToInt32(addqgold * 0.6);
                }
                // The qyname condition limits the update to a posting owned by this company; if
                // the id matches nothing, no row changes but the charge below is still recorded.
                cmdstr = "update [invite_info] set gztype='" + RB1 + "',zprs='" + TB1 + "',zpsex='" + RB2 + "',zpminyear='" + TB2 + "',zpmaxyear='" + TB3 + "',zpzy='" + TB4 + "',zpxl='" + DDL2 + "',gzyear='" + DDL3 + "',langid='" + DDL4ID + "',lang='" + DDL4 + "',langlevel='" + RB3 + "',zpzz='" + DDL5 + "',zphk='" + TB5 + "',zpmoney='" + DDL7 + "',zpday='" + TB6 + "',zpother='" + TB7 + "',zpman='" + TB8 + "',zpmobile='" + TB9 + "',zpemail='" + TB10 + "',qylxfs='" + TB11 + "',addtime='" + addtime + "',overtime='" + overtime + "',qyname='" + qy_User + "',qyname2='" + sqyname2 + "',uptime=getdate() where id=" + id + " and qyname='" + qy_User + "'";
                MysqlExecute(cmdstr);
                // The ledger label appends DDL1, which is null in edit mode and so adds nothing.
                cmdstr = "insert into [qygoldmanage] (qyname,qygold,goldshow,addgoldtime) values ('" + qy_User + "','" + snum + "','【" + "延长/修改发布企业招聘表" + "】" + DDL1 + "','" + DateTime.Now.ToShortDateString() + "')";
                MysqlExecute(cmdstr);
                cmdstr = "update [Company_Basemeans] set up_time = '" + addtime + "' where pname = '" + qy_User + "'";
                MysqlExecute(cmdstr);
                // Writes its own script instead of calling JsWindows.
                Response.Write("<script>alert('修改成功！');window.location='issuejobManage.aspx'</script>");		
            }
            else
            {
                DataRow dr = MyDataSet("select [qygold] from [qygoldmanage] where qyname='" + qy_User + "' order by id desc", "drgold").Tables[0].Rows[0];
                Int32 qgold;
                qgold = Convert.ToInt32(dr[0]);
                Int32 addqgold = Convert.ToInt32(TB6);
                Int32 snum= qgold - addqgold;
                if (snum<=0)
                {
                    JsWindows("发布信息所需的点卡不足，请您充值后继续该操作！", "goldManage.aspx");
                    return;
                }
                if (addqgold > 30 && addqgold < 90)
                {
                    snum = qgold - Convert.ToInt32(addqgold * 0.8);
                }
                if (addqgold >= 90 && addqgold < 180)
                {
                    snum = qgold - Convert.ToInt32(addqgold * 0.7);
                }
                if (addqgold >=180)
                {
                    snum = qgold - Convert.ToInt32(addqgold * 0.6);
                }
                // urgent, Hot and Height start as fixed text values, uptime comes from the
                // server's getdate(), and bumen is the selected department's text.
                cmdstr = "insert into [invite_info] (zpzwid,zpzw,gztype,zprs,zpsex,zpminyear,zpmaxyear,zpzy,zpxl,gzyear,langid,lang,langlevel,zpzz,zphk,zpfromid,zpfrom,zpmoney,zpday,zpother,zpman,zpmobile,zpemail,qylxfs,addtime,overtime,qyname,qyname2,lookcount,famous,urgent,uptime,Hot,Height,bumen) values ('" + DDL1ID + "','" + DDL1 + "','" + RB1 + "','" + TB1 + "','" + RB2 + "','" + TB2 + "','" + TB3 + "','" + TB4 + "','" + DDL2 + "','" + DDL3 + "','" + DDL4ID + "','" + DDL4 + "','" + RB3 + "','" + DDL5 + "','" + TB5 + "','" + DDL6ID + "','" + DDL6 + "','" + DDL7 + "','" + TB6 + "','" + TB7 + "','" + TB8 + "','" + TB9 + "','" + TB10 + "','" + TB11 + "','" + addtime + "','" + overtime + "','" + qy_User + "','" + sqyname2 + "','" + lookcount + "','" + sqyfamous + "','申请紧急',getdate(),'申请热门','申请高薪','"+SqlEscape(bumen_DDL.SelectedItem.Text)+"')";
                MysqlExecute(cmdstr);
                // The new balance is recorded only after the posting insert has been executed.
                cmdstr = "insert into [qygoldmanage] (qyname,qygold,goldshow,addgoldtime) values ('" + qy_User + "','" + snum + "','【" + "发布企业招聘表" + "】" + DDL1 + "','" + DateTime.Now.ToShortDateString() + "')";
                MysqlExecute(cmdstr);
                cmdstr = "update [Company_Basemeans] set up_time = '" + addtime + "' where pname = '" + qy_User + "'";
                MysqlExecute(cmdstr);
                JsWindows("提交成功！", "Default.aspx"); 
            }            
        }
        /// <summary>
        /// Makes the same posting writes as YGiveMoney without reading or adding any qygoldmanage
        /// row.
        /// </summary>
        protected void NGiveMoney()
        {
            string cmdstr;
            if (q("Action") == "Edit")
            {
                int id;
                int.TryParse(q("id"), out id);
                cmdstr = "update [invite_info] set gztype='" + RB1 + "',zprs='" + TB1 + "',zpsex='" + RB2 + "',zpminyear='" + TB2 + "',zpmaxyear='" + TB3 + "',zpzy='" + TB4 + "',zpxl='" + DDL2 + "',gzyear='" + DDL3 + "',langid='" + DDL4ID + "',lang='" + DDL4 + "',langlevel='" + RB3 + "',zpzz='" + DDL5 + "',zphk='" + TB5 + "',zpmoney='" + DDL7 + "',zpday='" + TB6 + "',zpother='" + TB7 + "',zpman='" + TB8 + "',zpmobile='" + TB9 + "',zpemail='" + TB10 + "',qylxfs='" + TB11 + "',addtime='" + addtime + "',overtime='" + overtime + "',qyname='" + qy_User + "',qyname2='" + sqyname2 + "', uptime=getdate() where id=" + id + " and qyname='" + qy_User + "'";
                MysqlExecute(cmdstr);
                cmdstr = "update [Company_Basemeans] set up_time = '" + addtime + "' where pname = '" + qy_User + "'";
                MysqlExecute(cmdstr);
                JsWindows("修改成功！", "Default.aspx");
                // Returns here so the message at the end is not given a second time.
                return;
            }
            else
            {
                cmdstr = "insert into [invite_info] (zpzwid,zpzw,gztype,zprs,zpsex,zpminyear,zpmaxyear,zpzy,zpxl,gzyear,langid,lang,langlevel,zpzz,zphk,zpfromid,zpfrom,zpmoney,zpday,zpother,zpman,zpmobile,zpemail,qylxfs,addtime,overtime,qyname,qyname2,lookcount,famous,urgent,uptime,Hot,Height,bumen) values ('" + DDL1ID + "','" + DDL1 + "','" + RB1 + "','" + TB1 + "','" + RB2 + "','" + TB2 + "','" + TB3 + "','" + TB4 + "','" + DDL2 + "','" + DDL3 + "','" + DDL4ID + "','" + DDL4 + "','" + RB3 + "','" + DDL5 + "','" + TB5 + "','" + DDL6ID + "','" + DDL6 + "','" + DDL7 + "','" + TB6 + "','" + TB7 + "','" + TB8 + "','" + TB9 + "','" + TB10 + "','" + TB11 + "','" + addtime + "','" + overtime + "','" + qy_User + "','" + sqyname2 + "','" + lookcount + "','" + sqyfamous + "','申请紧急',getdate(),'申请热门','申请高薪','" + SqlEscape(bumen_DDL.SelectedItem.Text) + "')";
                MysqlExecute(cmdstr);
                cmdstr = "update [Company_Basemeans] set up_time = '" + addtime + "' where pname = '" + qy_User + "'";
                MysqlExecute(cmdstr);
            }                                                  
            // Reached only for new postings.
            JsWindows("提交成功！", "Default.aspx");
        }
    }
}
