	/*
	 * Serves the home page of a logged-in company account, which is identified by the name stored
	 * in the qyUser cookie. On every request it first checks the paid tier in Company_Login and
	 * resets it to the ordinary service once regtime has passed. On a first load it binds the two
	 * tier lists from the team table and reads the Company_Basemeans row. From that row it shows
	 * the logo, profile status, counts and an expiry warning. It also reads the latest point
	 * balance and handles the Action query values "Pic", "famous" and "sf". The "sf" action buys a
	 * tier from a team row with points and writes a new balance record.
	 */
	using BrivaNor;
	using System;
	using System.Data;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using ClassLibrary1;
	using System.Web.SessionState;
	using System.Data.Sql;
	using System.Data.SqlClient;
	using System.Data.Common;
	using BrivaNor.Code;

	namespace BrivaNor
	{
		public partial class Company_Default1 : BrivaNor.Class1
		{
			public string str_famous;
			public string goldCount = "0";
			public string str_qyimg;
			public string str_piczp;
			public string str_baofuwTime;
			public string str_baoTimeType;
			public string str_baotime;
			public string str_baoCount;
			public string str_fwTime;
			public string isLookGold;
			public string s_LookCount;

			/// <summary>
			/// Doubles every single quote so that a value can sit inside a quoted SQL literal, for
			/// example ab'c becomes ab''c. Null passes through as null and concatenates as empty
			/// text.
			/// </summary>
			private static string SqlText(string value)
			{
				return value == null ? null : value.Replace("'", "''");
			}

			protected void Page_Load(object sender, EventArgs e)
			{
				//验证企业
				base.MyqyLogin();
				// The name is URL-decoded from the qyUser cookie's "name" value and is read only
				// after MyqyLogin has run.
				string qyname = Server.UrlDecode(Request.Cookies["qyUser"].Values["name"]);
				Label1.Text = qyname;
				System.Data.DataTable qyName_Table= base.MyDataSet("select * from Company_Login where qyname='" + SqlText(qyname) + "'", "tb").Tables[0];
				// Takes the first matching login row; an empty result throws
				// IndexOutOfRangeException.
				System.Data.DataRow dr1 = qyName_Table.Rows[0];
				string s_id = dr1["id"].ToString();
				// regtime is used as the paid tier's expiry date: it is compared with now below
				// and rewritten as now plus the tier's days when a tier is bought.
				str_baofuwTime = dr1["regtime"].ToString();//到期时间
				str_baoTimeType = dr1["baotimetype"].ToString();//到期身份
				str_baotime = dr1["baotime"].ToString();//包月时间
				str_baoCount = dr1["baoCount"].ToString();

				//如果招聘时间到了则跳回普通会员
				string isFlag;
				// This check sits outside the IsPostBack test, so it runs on postbacks too. The
				// cast needs a non-null regtime value; DBNull makes it throw InvalidCastException.
				if ((dr1["baotimetype"].ToString() != "普通服务") && ((DateTime)dr1["regtime"] < System.DateTime.Now))
				{
					isFlag = "update Company_Login set baotimetype='普通服务',baotime='1',baocount='3' where qyname='" + SqlText(qyname) + "'";
					base.MysqlExecute(isFlag);
					base.JsWindows("您的包月/季/年身份已经到期。", "Default1.aspx");
				}
				else if (!this.IsPostBack)
				{
					//身份转换
					RP_Team.DataSource = MyDataSet("select * from [team] where team_pic like '%图招%' order by id asc", "team_table").Tables[0].DefaultView;
					RP_Team.DataBind();
					RP_Team2.DataSource = MyDataSet("select * from [team] where team_pic not like '%图招%' order by id asc", "team_table").Tables[0].DefaultView;
					RP_Team2.DataBind();

					//开始验证企业资料
					System.Data.SqlClient.SqlDataReader dr = base.MyDataReader("select * from [Company_Basemeans] where pname='" + SqlText(qyname) + "'");

					// With no Company_Basemeans row, the logo, counts and status texts below are
					// skipped. The point balance and the Action handling still run.
					if (dr.Read() == false)
					{
						Label2.Text = "<div style='border:2px solid #FF0000; font-size:14px;'>您的企业基本资料、联系方式和招聘信息尚未填写完整，这将会影响到你的招聘效果。请尽快填写完整,谢谢。</div>";
						base.JsWindows("您的企业基本资料、联系方式和招聘信息尚未填写完整，这将会影响到你的招聘效果。请尽快填写完整,谢谢。", "reg_Basemeans.aspx");
						Image1.ImageUrl = "UpImage\\nologo.gif";
					}
					else
					{
						Label2.Text = "您的企业基本资料、联系方式已经填写完整。";
						if (dr["qyimg"].ToString() == "")
						{
							Image1.ImageUrl = "UpImage\\nologo.gif";
						}
						else
						{
							Image1.ImageUrl = "UpImage\\" + dr["qyimg"].ToString();
						}

						System.Data.SqlClient.SqlDataReader dr2 = base.MyDataReader("select id from invite_info where qyname='" + SqlText(qyname) + "'");
						if (dr2.Read() == false)
						{
							Label2.Text += "但您还未填写职位招聘信息，请<a href=\"issuejob.aspx\">单击此处填写</a>。";
						}
						dr2.Close();

						//如果推荐的招聘时间到了则跳回普通企业
						str_fwTime = dr["overtime"].ToString().Split(' ')[0];
						if (str_fwTime != "")
						{
							// Only the "知企" status expires here. The fields read from dr below
							// still hold the values from before this update for the rest of the
							// request.
							if ((dr["famous"].ToString() == "知企") && DateTime.Parse(str_fwTime) < System.DateTime.Now)
							{
								isFlag = "update Company_Basemeans set piczp='未通过图招',famous='普通' where pname='" + SqlText(qyname) + "'";
								base.MysqlExecute(isFlag);
							}
						}

						str_piczp = dr["piczp"].ToString();
						str_famous = dr["famous"].ToString() + "企业";
						s_LookCount = dr["qylookcount"].ToString();
						str_qyimg = dr["qyimg"].ToString();

						//判断会员到期是否在7天之内
						if (!((string.IsNullOrEmpty(str_baofuwTime)) || (string.IsNullOrEmpty(str_fwTime))))
						{
							TimeSpan ts = (DateTime.Parse(str_baofuwTime) - System.DateTime.Now);
							TimeSpan ts2 = (DateTime.Parse(str_fwTime) - System.DateTime.Now);
							// TimeSpan.Days truncates toward zero. An expiry 8.5 days away gives
							// 8, so no panel is shown. An expiry 12 hours in the past gives 0, so
							// the panel is still shown.
							if ((ts.Days <= 7 && ts.Days > -1) || (ts2.Days <= 7 && ts2.Days > -1))
							{
								guoqiPanel.Visible = true;
							}
						}

						if (dr["famous"].ToString() == "申请知企")
						{
							famousdiv.InnerHtml = "<span style='color:red;'>正在等待管理员处理推荐申请……</span>";
						}
						else if (dr["famous"].ToString() == "知企")
						{
							famousdiv.InnerHtml = "<span style='color:red;'>您已经在推荐招聘专区！</span>";
						}

						if (str_piczp == "申请通过图招")
						{
							changediv.InnerHtml = "<span style='color:red;'>正在等待管理员处理图招申请……</span>";
						}
						else if (str_piczp == "通过图招")
						{
							changediv.InnerHtml = "<span style='color:red;'>您已经在推荐的企业图片招聘专区！</span>";
						}

						string strsql1 = "select count(id) from invite_info where qyname='" + SqlText(qyname) + "'";
						//职位管理
						issuejob.Text = BrivaNor.Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, strsql1, null).ToString();
						System.Data.DataRow dr3 = base.MyDataSet("select count(id) from Person_YPmanage where CompanySessName='" + SqlText(qyname) + "' and whosend='Person'", "tb1").Tables[0].Rows[0];
						//有人投递的简历
						qiuzhicount.Text = dr3[0].ToString();
						string strsql2 = "select count(id) from Person_YPmanage where CompanySessName='" + SqlText(qyname) + "' and whosend='Company'";
						//企业主动投递简历的个数
						sendypapp.Text = BrivaNor.Code.DbHelper.ExecuteScalar(System.Data.CommandType.Text, strsql2, null).ToString();
						//人才收藏数
						System.Data.DataRow dr4 = base.MyDataSet("select count(id) from Person_YPmanage where CompanySessName='" + SqlText(qyname) + "' and whosend='Companyfavorite'", "tb2").Tables[0].DefaultView[0].Row;
						favocount.Text = dr4[0].ToString();
					}
					// Each points change inserts a new qygoldmanage row holding the resulting
					// total, as the "sf" branch does, so the row with the highest id holds the
					// current balance.
					System.Data.SqlClient.SqlDataReader dr5 = base.MyDataReader("select top 1 qygold from qygoldmanage where qyname='" + SqlText(qyname) + "' order by id desc");
					if (dr5.Read())
					{
						goldCount = dr5["qygold"].ToString();
					}
					else
					{
						// This text is not numeric, so TryParse in the "sf" branch fails and the
						// tier purchase is refused.
						goldCount = "点卡库里不存在您的充值记录。请联系管理员确认。";
					}
					dr5.Close();
					//点数管理
					if (base.Application["PageLookMoney"].ToString() == "1")
					{
						isLookGold = "【注意】系统设置了普通服务的企业查看简历和越权查看简历的企业需要支付 " + base.Application["PageLookMoneyText"] + " 点数/个/天。";
					}

					//判断并修改图片状态
					if (q("Action") == "Pic")
					{
						// A logo request needs an existing base profile and a logo other than
						// nologo.gif. str_qyimg stays null when no profile row was read.
						if (BrivaNor.Code.Company_Class.Exists_Base(qyname) && str_qyimg != "nologo.gif")
						{
							isFlag = "update [Company_Basemeans] set piczp='申请通过图招' where pname = '" + SqlText(qyname) + "'";
							base.MysqlExecute(isFlag);
							base.JsWindows("您的申请已经提交，管理员稍后会处理。", "Default1.aspx");
						}
						else
						{
							base.JsWindows("您还未上传企业图片，不能进行前台LOGO申请显示。", "");
						}
					}
					//判断并修改知企状态
					if (q("Action") == "famous")
					{
						if (BrivaNor.Code.Company_Class.Exists_Base(qyname))
						{
							// The request is written only from the "普通" status; any other status
							// leaves the row unchanged and shows no message.
							if (dr["famous"].ToString() == "普通")
							{
								isFlag = "update Company_Basemeans set famous='申请知企' where pname='" + SqlText(qyname) + "'";
								base.MysqlExecute(isFlag);
								base.JsWindows("您的申请已经提交，管理员稍后会处理。", "Default1.aspx");
							}
						}
						else
						{
							base.JsWindows("您还未填写基本资料，不能进行申请操作。", "");
						}
					}
					//企业身份转换
					if (q("Action") == "sf")
					{
						string cationId = q("cation");
						if (!BrivaNor.Code.Company_Class.Exists_Base(qyname))
						{
							base.JsWindows("您还未填写基本资料，不能进行申请操作。", "Default1.aspx");
							dr.Close();
							return;
						}
						//1.会员购买信息绝对不能从客户端提交，只能根据站点管理的会员进行购买，获取数据信息
						//2.数据库存储的购买价格不能修改、不能调整，防止修改数据库后导致数据修改。
						string strSql = "select * from [team] where id=@id";
						// The team id is sent as a parameter, and price and duration are read from
						// the team row, not from the request.
						System.Data.SqlClient.SqlParameter para = new System.Data.SqlClient.SqlParameter("@id", cationId);
						System.Data.DataTable dt=BrivaNor.Code.DbHelper.ExecuteTable(CommandType.Text, strSql, para);
						// The casts need int columns. Rows[0] throws when no team row has this id.
						int n_Day = (int)dt.Rows[0]["up_time"];//天数
						int n_Money = (int)dt.Rows[0]["up_money"];//金额
						int n_Gold;
						// The balance must be numeric and at least the price. For example, a
						// balance of 100 with a price of 120 is refused.
						if (!int.TryParse(goldCount, out n_Gold) || n_Gold < n_Money)
						{
							base.JsWindows("点卡不够，不能转换身份，请充值。", "Default1.aspx");
							dr.Close();
							return;
						}

						string strSqlQy = "select baotimetype from Company_Login where qyname='" + SqlText(qyname) + "'";
						SqlDataReader dr6=(SqlDataReader)BrivaNor.Code.DbHelper.ExecuteReader(CommandType.Text, strSqlQy, null);
						if (dr6.Read())
						{
							// Comparing the current tier with the team row's team_pic blocks
							// buying the tier the account already has.
							if (dr6[0].ToString() != (string)dt.Rows[0]["team_pic"])
							{
								//增加1条记录并且修改Company_Login
								int countTotal = n_Gold - n_Money;
								string strHhsql1 = @"insert into qygoldmanage values ('" + SqlText(qyname) + "',"
								+ "'" + countTotal + "','【转换身份服务】" + dt.Rows[0]["team_name"] + "','" + DateTime.Now + "')";

								string strhsql2 = "update Company_Login set baotimetype='" + dt.Rows[0]["team_pic"] + "',"
									+ "baotime='" + dt.Rows[0]["lxfs_time"] + "',baocount='" + dt.Rows[0]["zpcount"] + "',regtime='" + DateTime.Now.AddDays((int)dt.Rows[0]["up_time"]) + "'"
									+ " where qyname='" + SqlText(qyname) + "'";

								// The balance insert and the tier update are sent as one batch,
								// joined with ";".
								base.MysqlExecute(strHhsql1 + ";" + strhsql2);
								//转换到推荐身份
								if (dt.Rows[0]["tj"].ToString() == "1")
								{
									base.MysqlExecute("update Company_Basemeans set famous='知企', overtime='"
									+ DateTime.Now.AddDays((int)dt.Rows[0]["up_time"]) + "'"
									+ " where pname='" + SqlText(qyname) + "';update invite_info set famous='知企' where qyname='" + SqlText(qyname) + "'");
								}
								//转换到图招身份
								if (dt.Rows[0]["tz"].ToString() == "1")
								{
									base.MysqlExecute("update Company_Basemeans set piczp='通过图招', overtime='"
									+ DateTime.Now.AddDays((int)dt.Rows[0]["up_time"]) + "' where pname='" + SqlText(qyname) + "'");
								}
								base.JsWindows("身份转换完毕，请刷新招聘职位以显示最新动态", "Default1.aspx");
							}
							else
							{
								base.JsWindows("您已经具备该身份", "Default1.aspx");
							}
						}
						dr6.Close();

					}
					dr.Close();
				}
			}
		}
	}
