/*
 * Stores, edits and deletes rows of the collection table, which hold the rules for scraping job
 * postings: start and end markers for each field, source URLs, encoding, and category and source
 * choices. On the first GET, Page_Load fills the three drop-down lists. When an id is in the query
 * string, it then either loads that row into the form (Action=edit) or deletes it (Action=del).
 * Button1_Click writes the form back, either as an SQL update keyed on the query-string id or, for
 * any other Action, as a new Code.Collection saved through Add. Each branch first calls
 * CA.Exists_Purview with the admin name from the AdminUser cookie and shows NoPurview instead when
 * that call returns true.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BrivaNor.DAL;
using System.Web.Configuration;

namespace BrivaNor.Admin
{
    /// <summary>
    /// Page class; q, MyDataSet, MysqlExecute, MyListDDLTree, JsWindows, NoPurview and AdminLogin
    /// are members of the Class1 base.
    /// </summary>
    public class Admin_Collection_Job : Class1
    {
        public string _JobClass;
        /// <summary>
        /// Set in Page_Load on every request, postbacks included, so Button1_Click can use it
        /// because the click handler runs after Page_Load.
        /// </summary>
        public string session;
        BrivaNor.Code.Admin CA = new Code.Admin();
        /// <summary>
        /// Parsed from the id query value during the first GET only; it is not kept across
        /// requests.
        /// </summary>
        int pid;

        /// <summary>
        /// Controls whose names end in S and E are pairs, each loaded from and saved to the
        /// matching Start/End or S/E columns of the collection row.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox PageName;
        protected DropDownList coll_ddl;
        protected DropDownList coll_from;
        protected DropDownList Trade_ddl;
        protected TextBox PageUrlAll;
        protected RadioButtonList Coding;
        protected TextBox TitleStart;
        protected TextBox TitleEnd;
        protected TextBox guolv;
        protected TextBox ContentS;
        protected TextBox ContentE;
        protected TextBox TradeS;
        protected TextBox TradeE;
        protected TextBox logoS;
        protected TextBox logoE;
        protected TextBox zeListHost;
        protected TextBox zwListS;
        protected TextBox zwListE;
        protected TextBox lxrS;
        protected TextBox lxrE;
        protected TextBox sjS;
        protected TextBox sjE;
        protected TextBox emailS;
        protected TextBox emailE;
        protected TextBox dizhiS;
        protected TextBox dizhiE;
        protected TextBox gzS;
        protected TextBox gzE;
        protected TextBox fromS;
        protected TextBox fromE;
        protected TextBox gzrsS;
        protected TextBox gzrsE;
        protected TextBox sexS;
        protected TextBox sexE;
        protected TextBox zyS;
        protected TextBox zyE;
        protected TextBox xlS;
        protected TextBox xlE;
        protected TextBox gzyearS;
        protected TextBox gzyearE;
        protected TextBox moneyS;
        protected TextBox moneyE;
        protected TextBox zwS;
        protected TextBox zwE;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            // Indexing assumes the AdminUser cookie is present once AdminLogin returns.
            session = Request.Cookies["AdminUser"].Values["name"];
            if (!IsPostBack)
            {
                // The placeholder with value -1 is added before the tree items, so an unchanged
                // choice posts back -1.
                coll_ddl.Items.Add(new ListItem("请选择", "-1"));
                MyListDDLTree(0, "JobTree", coll_ddl);


                coll_from.Items.Add(new ListItem("请选择", "-1"));
                MyListDDLTree(0, "FromTree", coll_from);


                // No placeholder here, so the first TradeTree row is selected unless the edit
                // branch picks another.
                Trade_ddl.DataSource = MyDataSet("select * from TradeTree", "TradeTreeTable").Tables[0].DefaultView;  //行业分类
                Trade_ddl.DataTextField = "name";
                Trade_ddl.DataValueField = "id";
                Trade_ddl.DataBind();


                if (!string.IsNullOrEmpty(q("id")))
                {
                    // int.Parse throws on a non-numeric id, so only numeric ids reach the SQL
                    // below.
                    pid = int.Parse(q("id"));
                    if (q("Action") == "edit")
                    {
                        // A true result for this code stops the page before the row is read.
                        if (CA.Exists_Purview(session, "07"))
                        {
                            NoPurview();
                            return;
                        }
                        // Rows[0] throws when no row has this id.
                        DataRow dr = MyDataSet("select * from collection where id=" + pid, "collection").Tables[0].Rows[0];

                        // Setting SelectedValue requires the stored value to match an item already
                        // added by MyListDDLTree.
                        coll_ddl.SelectedValue = dr["article_class"].ToString();
                        try
                        {
                            // article_name is stored as "class text,trade id" (see Button1_Click);
                            // e.g. "Sales,12" splits to index 1 = "12". A value without a comma
                            // makes index 1 throw, which the catch handles.
                            if (dr["article_name"].ToString().Split(',')[1] != "") Trade_ddl.SelectedValue = dr["article_name"].ToString().Split(',')[1];
                        }
                        catch { Trade_ddl.SelectedValue = ""; }

                        // The saved name is "typed name" + "- " + a fixed label + class text, so
                        // splitting on '-' recovers the typed name; a typed name such as "a-b"
                        // comes back as just "a".
                        PageName.Text = dr["PageName"].ToString().Split('-')[0];
                        TitleStart.Text = dr["TitleStart"].ToString();
                        TitleEnd.Text = dr["TitleEnd"].ToString();
                        ContentS.Text = dr["bodyStart"].ToString();
                        ContentE.Text = dr["bodyEnd"].ToString();
                        // The replace column feeds the guolv box, and the insert path stores it as
                        // c.replace.
                        guolv.Text = dr["replace"].ToString();
                        Coding.SelectedValue = dr["Coding"].ToString();
                        PageUrlAll.Text = dr["PageUrl"].ToString();

                        coll_from.SelectedValue = dr["from_class"].ToString();

                        // zeListHost is the control name; its column is zwListHost.
                        zeListHost.Text=dr["zwListHost"].ToString();
                        zwListS.Text=dr["zwListStart"].ToString();
                        zwListE.Text=dr["zwListEnd"].ToString();
                        gzS.Text=dr["zwStart"].ToString();
                        gzE.Text=dr["zwEnd"].ToString();
                        gzrsS.Text=dr["rsStart"].ToString();
                        gzrsE.Text=dr["rsEnd"].ToString();
                        sexS.Text=dr["sexStart"].ToString();
                        sexE.Text=dr["sexEnd"].ToString();
                        zyS.Text=dr["zyStart"].ToString();
                        zyE.Text=dr["zyEnd"].ToString();
                        xlS.Text=dr["xlStart"].ToString();
                        xlE.Text=dr["xlEnd"].ToString();
                        gzyearS.Text=dr["gzYearStart"].ToString();
                        gzyearE.Text=dr["gzYearEnd"].ToString();
                        moneyS.Text=dr["moneyStart"].ToString();
                        moneyE.Text=dr["moneyEnd"].ToString();
                        zwS.Text=dr["zwsmStart"].ToString();
                        zwE.Text=dr["zwsmEnd"].ToString();
                        lxrS.Text=dr["lxrStart"].ToString();
                        lxrE.Text=dr["lxrEnd"].ToString();
                        sjS.Text=dr["mobileStart"].ToString();
                        sjE.Text=dr["mobileEnd"].ToString();
                        emailS.Text=dr["emailStart"].ToString();
                        emailE.Text=dr["emailEnd"].ToString();
                        dizhiS.Text=dr["dizhiStart"].ToString();
                        dizhiE.Text=dr["dizhiEnd"].ToString();

                        fromS.Text=dr["fromS"].ToString();
                        fromE.Text=dr["fromE"].ToString();    
                        TradeS.Text=dr["TradeS"].ToString();
                        TradeE.Text=dr["TradeE"].ToString();  
                        logoS.Text=dr["logoS"].ToString();
                        logoE.Text=dr["logoE"].ToString();    
                    }

                    // Checked separately from edit; only one branch can match because Action holds
                    // a single value.
                    if (q("Action") == "del")
                    {
                        if (CA.Exists_Purview(session, "08"))
                        {
                            NoPurview();
                            return;
                        }
                        // After deleting, the page renders with empty fields; there is no message
                        // or redirect.
                        MysqlExecute("delete from collection where id='" + pid + "'");
                      
                    }
                }
            }
        }


        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Example: typed name "Beijing" and class "IT" give "Beijing- " + label + "IT"; if the
            // placeholder is still chosen, its text is used as the class.
            string PageName_Now = PageName.Text + "- 采集职位归属：" + coll_ddl.SelectedItem.Text;
            // Action is still readable on the postback because the form posts back to the same URL
            // with its query string.
            if (q("Action") == "edit")
            {
                if (CA.Exists_Purview(session, "07")) { NoPurview(); }
                else
                {
                    // Every text value goes through SqlText before it is placed in quotes.
                    // NumCount is the number of ';'-separated URLs: "a;b;c" gives 3, and an empty
                    // box gives 1. int.Parse on from_class turns the placeholder into -1 and
                    // throws on anything non-numeric.
                    MysqlExecute("update collection set pagename='" + SqlText(PageName_Now) + "',pageurl='" + SqlText(PageUrlAll.Text) + "',NumCount='" + PageUrlAll.Text.Split(';').Length + "',TitleStart='" + SqlText(TitleStart.Text) + "',TitleEnd='" + SqlText(TitleEnd.Text) + "',BodyStart='" + SqlText(ContentS.Text) + "',BodyEnd='" + SqlText(ContentE.Text) + "',replace='" + SqlText(guolv.Text) + "',Coding='" + SqlText(Coding.SelectedValue) + "',article_class='" + SqlText(coll_ddl.SelectedValue) + "',article_name='" + SqlText(coll_ddl.SelectedItem.Text.Trim() + "," + Trade_ddl.SelectedValue) + "', from_class=" + int.Parse(coll_from.SelectedValue) + ",from_name='" + SqlText(coll_from.SelectedItem.Text.Trim()) + "', zwListHost='" + SqlText(zeListHost.Text) + "',zwListStart='" + SqlText(zwListS.Text) + "',zwListEnd='" + SqlText(zwListE.Text) + "',zwStart='" + SqlText(gzS.Text) + "',zwEnd='" + SqlText(gzE.Text) + "',rsStart='" + SqlText(gzrsS.Text) + "',rsEnd='" + SqlText(gzrsE.Text) + "',sexStart='" + SqlText(sexS.Text) + "',sexEnd='" + SqlText(sexE.Text) + "',zyStart='" + SqlText(zyS.Text) + "',zyEnd='" + SqlText(zyE.Text) + "',xlStart='" + SqlText(xlS.Text) + "',xlEnd='" + SqlText(xlE.Text) + "',gzYearStart='" + SqlText(gzyearS.Text) + "',gzYearEnd='" + SqlText(gzyearE.Text) + "',moneyStart='" + SqlText(moneyS.Text) + "',moneyEnd='" + SqlText(moneyE.Text) + "',zwsmStart='" + SqlText(zwS.Text) + "',zwsmEnd='" + SqlText(zwE.Text) + "',lxrStart='" + SqlText(lxrS.Text) + "',lxrEnd='" + SqlText(lxrE.Text) + "',mobileStart='" + SqlText(sjS.Text) + "',mobileEnd='" + SqlText(sjE.Text) + "',emailStart='" + SqlText(emailS.Text) + "',emailEnd='" + SqlText(emailE.Text) + "',dizhiStart='" + SqlText(dizhiS.Text) + "' ,dizhiEnd='" + SqlText(dizhiE.Text) + "' ,fromS='" + SqlText(fromS.Text) + "', fromE='" + SqlText(fromE.Text) + "',TradeS='" + SqlText(TradeS.Text) + "' ,TradeE='" + SqlText(TradeE.Text) + "',logoS='" + SqlText(logoS.Text) + "' ,logoE='" + SqlText(logoE.Text) + "'    where id='" + SqlText(q("id")) + "'");

                    
           
                    JsWindows("修改完成", "Admin_Collection.aspx");
                }
            }
            else
            {
                // Without Action=edit, a new row is inserted, checked against its own purview
                // code.
                if (CA.Exists_Purview(session, "06")) { NoPurview(); }
                else
                {
                    BrivaNor.Code.Collection c = new Code.Collection();
                    c.PageName = PageName_Now;
                    // Rows added here always get type "company"; the update statement does not
                    // change type.
                    c.type = "company";//采集类型默认区分开
                    c.PageUrl = PageUrlAll.Text;
                    // NumStart starts at 0, and NumCount follows the same ';' count rule as the
                    // update path.
                    c.NumStart = 0;
                    c.NumCount = c.PageUrl.Split(';').Length;
                    c.TitleStart = TitleStart.Text;
                    c.TitleEnd = TitleEnd.Text;
                    c.BodyStart = ContentS.Text;
                    c.BodyEnd = ContentE.Text;
                    c.replace = guolv.Text;
                    c.Coding = Coding.SelectedValue;
                    // The placeholder value -1 parses, so a new row can carry -1 as article_class.
                    c.article_class = int.Parse(coll_ddl.SelectedValue);
                    // Unlike the update path, the class text is not trimmed before the comma is
                    // appended.
                    c.article_name = coll_ddl.SelectedItem.Text + "," + Trade_ddl.SelectedValue;
                    c.from_class = int.Parse(coll_from.SelectedValue);
                    c.from_name = coll_from.SelectedItem.Text.Trim();

                    c.zwListHost = zeListHost.Text;
                    c.zwListStart = zwListS.Text;
                    c.zwListEnd = zwListE.Text;
                    c.zwStart= gzS.Text;
                    c.zwEnd = gzE.Text;
                    c.rsStart= gzrsS.Text;
                    c.rsEnd = gzrsE.Text;
                    c.sexStart= sexS.Text;
                    c.sexEnd = sexE.Text;
                    c.zyStart= zyS.Text;
                    c.zyEnd = zyE.Text;
                    c.xlStart= xlS.Text;
                    c.xlEnd = xlE.Text;
                    c.gzYearStart= gzyearS.Text;
                    c.gzYearEnd = gzyearE.Text;
                    c.moneyStart= moneyS.Text;
                    c.moneyEnd = moneyE.Text;
                    c.zwsmStart= zwS.Text;
                    c.zwsmEnd = zwE.Text;
                    c.lxrStart= lxrS.Text;
                    c.lxrEnd = lxrE.Text;
                    c.mobileStart= sjS.Text;
                    c.mobileEnd = sjE.Text;
                    c.emailStart= emailS.Text;
                    c.emailEnd = emailE.Text;
                    c.dizhiStart= dizhiS.Text;
                    c.dizhiEnd = dizhiE.Text;

                    c.FromS = fromS.Text;
                    c.FromE = fromE.Text;    
                    c.TradeS = TradeS.Text;
                    c.TradeE = TradeE.Text;  
                    c.logoS = logoS.Text;
                    c.logoE = logoE.Text;   

                    // Add is called only after every field is copied from the form.
                    c.Add();
                    JsWindows("添加完成", "Admin_Collection.aspx");
                }
            }
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so a value fits inside a '...' SQL literal, e.g. O'Brien
            // becomes O''Brien; null stays null, which concatenates as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
