/*
 * Edits one Advertisement row for an admin. On first load it fills the zone list and, for
 * Action=ModifyAD, copies the stored row into the form. On submit it writes an insert or update
 * for the chosen ad type and then regenerates the zone's JavaScript from a template. The five
 * types share columns: ImgUrl, ImgWidth and ImgHeight hold the picture or Flash file, while
 * ADIntro holds the picture intro, the text, the code or the page address, so loading and saving
 * must keep the same mapping. Two upload buttons save a picture or SWF file under /AD and put its
 * URL into the matching box before submit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace BrivaNor
{
	/// <summary>
	/// Advertise_ModifyAD 的摘要说明。
	/// </summary>
	public class Admin_Advertise : BrivaNor.Class1
	{
		/// <summary>
		/// Purview checker: a true result from Exists_Purview leads to NoPurview and an early
		/// return.
		/// </summary>
		BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
		/// <summary>
		/// Admin name from the AdminUser cookie, read only within Page_Load here.
		/// </summary>
		string session;

		protected System.Web.UI.HtmlControls.HtmlForm myform;
		/// <summary>
		/// Zone list: item text is ZoneName and item value is the AdZone id. Its selection decides
		/// which zone row Submit1_ServerClick reads.
		/// </summary>
		protected System.Web.UI.WebControls.ListBox Select1;
		protected System.Web.UI.HtmlControls.HtmlInputText ADName;
		/// <summary>
		/// Radio1 to Radio5 select ad types 1 to 5 (picture, Flash animation, text, code, page),
		/// matching the ADType values Submit1_ServerClick writes.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio3;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio4;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio5;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio6;
		protected System.Web.UI.HtmlControls.HtmlInputText ImgUrl;
		protected System.Web.UI.WebControls.FileUpload FileUpload1;
		protected System.Web.UI.WebControls.Button UpImgButton;
		protected System.Web.UI.HtmlControls.HtmlInputText ImgWidth;
		protected System.Web.UI.HtmlControls.HtmlInputText ImgHeight;
		protected System.Web.UI.HtmlControls.HtmlInputText LinkUrl;
		protected System.Web.UI.HtmlControls.HtmlInputText LinkAlt;
		protected System.Web.UI.WebControls.RadioButtonList LinkTarget;
		protected System.Web.UI.HtmlControls.HtmlTextArea ADIntro;
		protected System.Web.UI.HtmlControls.HtmlInputText FlashUrl;
		protected System.Web.UI.WebControls.FileUpload FileUpload_Flash;
		protected System.Web.UI.WebControls.Button UpFlashButton;
		protected System.Web.UI.HtmlControls.HtmlInputText FlashWidth;
		protected System.Web.UI.HtmlControls.HtmlInputText FlashHeight;
		protected System.Web.UI.WebControls.RadioButtonList FlashWmode;
		protected System.Web.UI.HtmlControls.HtmlTextArea ADText;
		protected System.Web.UI.HtmlControls.HtmlTextArea ADCode;
		protected System.Web.UI.HtmlControls.HtmlInputText Priority;
		protected System.Web.UI.HtmlControls.HtmlInputText Views;
		protected System.Web.UI.HtmlControls.HtmlInputText Clicks;
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Passed;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
		protected System.Web.UI.HtmlControls.HtmlTextArea WebFileUrl;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			AdminLogin();
			session=Request.Cookies["AdminUser"].Values["name"];
			//搞权限代码
			if (CA.Exists_Purview(session,"22"))
			{
				NoPurview();
				return;
			}
			//页面基本参数。
			if (!IsPostBack)
			{
				//ADMIN菜单BEGIN		
				Select1.DataSource=MyDataSet("select [id],[ZoneName] from [AdZone]","tb1").Tables[0].DefaultView;
				Select1.DataTextField="ZoneName";
				Select1.DataValueField="id";
				Select1.DataBind();
				//ADMIN菜单END
				//动作 开始 //开始查询先前信息并显示
				string Action=q("Action");
				string ZoneID=q("ZoneID");
				// AddAD only preselects the zone given in ZoneID; all other fields start blank.
				if (Action=="AddAD")
				{
					Select1.SelectedValue=ZoneID;
				}
				if (Action=="ModifyAD")
				{
					string ADID=SafeId(q("ADID"));
					// ADID is integer text, so an unparsable value looks up id 0 and falls to the
					// empty-table alert when no such row exists.
					DataTable dtEdit=MyDataSet("select * from Advertisement where id ="+ADID,"drEdit").Tables[0];
					if (dtEdit.Rows.Count==0)
					{
						Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddAD_Manage.aspx'</script>");
						return;
					}
					DataRow drEdit=dtEdit.Rows[0];
					Select1.SelectedValue=drEdit["ZoneID"].ToString();
					ADName.Value=drEdit["ADName"].ToString();
					
					// Type 2 reads its file and size back from the picture columns, and types 3, 4
					// and 5 each read ADIntro into a different box, mirroring how
					// Submit1_ServerClick stores them.
					switch (drEdit["ADType"].ToString())
					{
						case "1":
							Radio1.Checked=true;
							ImgUrl.Value=drEdit["ImgUrl"].ToString();
							ImgWidth.Value=drEdit["ImgWidth"].ToString();
							ImgHeight.Value=drEdit["ImgHeight"].ToString();
							LinkUrl.Value=drEdit["LinkUrl"].ToString();
							LinkAlt.Value=drEdit["LinkAlt"].ToString();
							LinkTarget.SelectedValue=drEdit["LinkTarget"].ToString();
							ADIntro.Value=drEdit["ADIntro"].ToString();
							break;
						case "2":
							Radio2.Checked=true;
							FlashUrl.Value=drEdit["ImgUrl"].ToString();
							FlashWidth.Value=drEdit["ImgWidth"].ToString();
							FlashHeight.Value=drEdit["ImgHeight"].ToString();
							FlashWmode.SelectedValue=drEdit["FlashWmode"].ToString();
							break;
						case "3":
							Radio3.Checked=true;
							ADText.Value=drEdit["ADIntro"].ToString();
							break;
						case "4":
							Radio4.Checked=true;
							ADCode.Value=drEdit["ADIntro"].ToString();
							break;
						case "5":
							Radio5.Checked=true;
							WebFileUrl.Value=drEdit["ADIntro"].ToString();
							break;
						// An unknown type only writes the alert script; the shared fields below
						// are still filled.
						default:
						Response.Write("<script>alert('出现非法错误，请联系管理员');window.location='Advertise_AddAD_Manage.aspx'</script>");
							break;
					}
					
					Priority.Value=drEdit["Priority"].ToString();
					Views.Value=drEdit["Views"].ToString();
					Clicks.Value=drEdit["Clicks"].ToString();
					// Passed is stored as "√" or "×", and anything other than "√" leaves the box
					// unchecked.
					if (drEdit["Passed"].ToString()=="√") Passed.Checked=true;
						else Passed.Checked=false;
				}
				//以上
				//动作 结束				
			}
			//页面基本内容结束
		}

		/// <summary>
		/// Checks that a checked picture or Flash type has a file address and that a zone is
		/// chosen. It then runs the block of each checked radio, each building an update for
		/// ModifyAD or an insert otherwise, and finally regenerates the zone's script. With no type
		/// radio checked nothing is written, but the script is still regenerated.
		/// </summary>
		protected void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if (ImgUrl.Value=="" && Radio1.Checked==true)
			{
				Response.Write("<script>alert('图片地址不能为空')</script>");
				return;
			}
			if (FlashUrl.Value=="" && Radio2.Checked==true)
			{
				Response.Write("<script>alert('动画地址不能为空')</script>");
				return;
			}

			// Passedok stays "×" unless the Passed box is checked.
			string ZoneJsName,tADName,tPriority,tViews,tClicks,SQLstring,AdType,AdTypeText,Passedok="×";
			string Action=q("Action");
			string ADID=SafeId(q("ADID"));
			// Select1.Text returns the selected value, so the AdZone row is found by zone id. The
			// first column of that select * row is what gets stored as ZoneID, and an id with no
			// row makes Rows[0] throw.
			if (Select1.SelectedValue!="")
			{
				//引入
				ZoneJsName=MyDataSet("select * from AdZone where id='"+SafeId(Select1.Text)+"'","sAdZoneJs").Tables[0].Rows[0][0].ToString();
				tADName=MyFormatstr(ADName.Value);
				tPriority=MyFormatstr(Priority.Value);
				tViews=MyFormatstr(Views.Value);
				tClicks=MyFormatstr(Clicks.Value);
				if (Passed.Checked==true) Passedok="√";
				//以上
				if (Radio1.Checked==true)
				{
					//图片
					//引入
					string tImgUrl=MyFormatstr(ImgUrl.Value);
					string tImgWidth=MyFormatstr(ImgWidth.Value);
					string tImgHeight=MyFormatstr(ImgHeight.Value);
					string tLinkUrl=MyFormatstr(LinkUrl.Value);
					string tLinkAlt=MyFormatstr(LinkAlt.Value);
					string tLinkTarget=MyFormatstr(LinkTarget.SelectedValue);
					// The intro goes through FormatJsBody rather than MyFormatstr, as do the text,
					// code and page fields of types 3 to 5.
					string tADIntro=FormatJsBody(ADIntro.Value);
					//加入数据库
					if (Action=="ModifyAD")
					{
						// The update keys on ADID, already integer text from SafeId. FlashWmode is
						// reset to '0' since a picture ad has none.
						SQLstring="update [Advertisement] set ZoneID='"+ZoneJsName+"'"+",ADType='1',ADTypeText='图片',ADName='"+tADName+"',ImgUrl='"+tImgUrl+"',ImgWidth='"+tImgWidth+"',ImgHeight='"+tImgHeight+"',FlashWmode='0',ADIntro='"+tADIntro+"',LinkUrl='"+tLinkUrl+"',LinkTarget='"+tLinkTarget+"',Priority='"+tPriority+"',Views='"+tViews+"',Clicks='"+tClicks+"',Passed='"+Passedok+"'"                    
                            + " where id='" + ADID + "'";
			            MysqlExecute(SQLstring);
						Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");

					}
					else
					{
						// The insert names all fifteen columns in a fixed order, and each type's
						// value list must follow that same order.
						SQLstring="insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed)"
							+" values ("
							+"'"+ZoneJsName+"',"
							+"'1',"
							+"'图片',"
							+"'"+tADName+"',"
							+"'"+tImgUrl+"',"
							+"'"+tImgWidth+"',"
							+"'"+tImgHeight+"',"
							+"'0',"
							+"'"+tADIntro+"',"
							+"'"+tLinkUrl+"',"
							+"'"+tLinkTarget+"',"
							+"'"+tPriority+"',"
							+"'"+tViews+"',"
							+"'"+tClicks+"',"
							+"'"+Passedok+"'"
							+")";
						MysqlExecute(SQLstring);
                        
						Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");

					}
					//以上
				}
				// The Flash file and size go into ImgUrl, ImgWidth and ImgHeight, while ADIntro,
				// LinkUrl and LinkTarget are blanked.
				if (Radio2.Checked==true)
				{
					//动画
					//引入
					string tImgUrl=MyFormatstr(FlashUrl.Value);
					string tImgWidth=MyFormatstr(FlashWidth.Value);
					string tImgHeight=MyFormatstr(FlashHeight.Value);
					string tFlashWmode=MyFormatstr(FlashWmode.SelectedValue);
					//加入数据库
					if (Action=="ModifyAD")
					{
						SQLstring="update [Advertisement] set ZoneID='"+ZoneJsName+"'"+",ADType='2',ADTypeText='动画',ADName='"+tADName+"',ImgUrl='"+tImgUrl+"',ImgWidth='"+tImgWidth+"',ImgHeight='"+tImgHeight+"',FlashWmode='"+tFlashWmode+"',ADIntro='',LinkUrl='',LinkTarget='',Priority='"+tPriority+"',Views='"+tViews+"',Clicks='"+tClicks+"',Passed='"+Passedok+"'"                    
                            + " where id='" + ADID + "'";
						MysqlExecute(SQLstring);
						Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
					}
					else
					{
						SQLstring="insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed)"
							+" values ("
							+"'"+ZoneJsName+"',"
							+"'2',"
							+"'动画',"
							+"'"+tADName+"',"
							+"'"+tImgUrl+"',"
							+"'"+tImgWidth+"',"
							+"'"+tImgHeight+"',"
							+"'"+tFlashWmode+"',"
							+"'',"
							+"'',"
							+"'',"
							+"'"+tPriority+"',"
							+"'"+tViews+"',"
							+"'"+tClicks+"',"
							+"'"+Passedok+"'"
							+")";
						MysqlExecute(SQLstring);
						Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
					}
				}
				// Types 3, 4 and 5 clear the picture columns to '' and '0' and keep their content
				// in ADIntro.
				if (Radio3.Checked==true)
				{
					string tADText=FormatJsBody(ADText.Value);
					if (Action=="ModifyAD")
					{
						SQLstring="update [Advertisement] set ZoneID='"+ZoneJsName+"'"+",ADType='3',ADTypeText='文本',ADName='"+tADName+"',ImgUrl='',ImgWidth='0',ImgHeight='0',FlashWmode='0',ADIntro='"+tADText+"',LinkUrl='',LinkTarget='',Priority='"+tPriority+"',Views='"+tViews+"',Clicks='"+tClicks+"',Passed='"+Passedok+"'"                    
                            + " where id='" + ADID + "'";
						MysqlExecute(SQLstring);
						Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
					}
					else
					{
						SQLstring="insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed)"
							+" values ("
							+"'"+ZoneJsName+"',"
							+"'3',"
							+"'文本',"
							+"'"+tADName+"',"
							+"'',"
							+"'0',"
							+"'0',"
							+"'0',"
							+"'"+tADText+"',"
							+"'',"
							+"'',"
							+"'"+tPriority+"',"
							+"'"+tViews+"',"
							+"'"+tClicks+"',"
							+"'"+Passedok+"'"
							+")";
						MysqlExecute(SQLstring);
						Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
					}
				}
				if (Radio4.Checked==true)
				{
					string tADCode=FormatJsBody(ADCode.Value);
					if (Action=="ModifyAD")
					{
						SQLstring="update [Advertisement] set ZoneID='"+ZoneJsName+"'"+",ADType='4',ADTypeText='代码',ADName='"+tADName+"',ImgUrl='',ImgWidth='0',ImgHeight='0',FlashWmode='0',ADIntro='"+tADCode+"',LinkUrl='',LinkTarget='',Priority='"+tPriority+"',Views='"+tViews+"',Clicks='"+tClicks+"',Passed='"+Passedok+"'"                    
                            + " where id='" + ADID + "'";
						MysqlExecute(SQLstring);
						Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
					}
					else
					{
						SQLstring="insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed)"
							+" values ("
							+"'"+ZoneJsName+"',"
							+"'4',"
							+"'代码',"
							+"'"+tADName+"',"
							+"'',"
							+"'0',"
							+"'0',"
							+"'0',"
							+"'"+tADCode+"',"
							+"'',"
							+"'',"
							+"'"+tPriority+"',"
							+"'"+tViews+"',"
							+"'"+tClicks+"',"
							+"'"+Passedok+"'"
							+")";
						MysqlExecute(SQLstring);
						Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
					}
				}
                // The page address from WebFileUrl also passes through FormatJsBody, so any spaces
                // in it become &nbsp;.
                if (Radio5.Checked == true)
                {
                    string tADCode = FormatJsBody(WebFileUrl.Value);
                    if (Action == "ModifyAD")
                    {
                        SQLstring = "update [Advertisement] set ZoneID='" + ZoneJsName + "'" + ",ADType='5',ADTypeText='页面',ADName='" + tADName + "',ImgUrl='',ImgWidth='0',ImgHeight='0',FlashWmode='0',ADIntro='" + tADCode + "',LinkUrl='',LinkTarget='',Priority='" + tPriority + "',Views='" + tViews + "',Clicks='" + tClicks + "',Passed='" + Passedok + "'"
                            + " where id='" + ADID + "'";
                        MysqlExecute(SQLstring);
                        Response.Write("<script>alert('修改成功，请重新刷新版位JS以启用新的广告设置！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                    else
                    {
                        SQLstring = "insert into [Advertisement] (ZoneID,ADType,ADTypeText,ADName,ImgUrl,ImgWidth,ImgHeight,FlashWmode,ADIntro,LinkUrl,LinkTarget,Priority,Views,Clicks,Passed)"
                            + " values ("
                            + "'" + ZoneJsName + "',"
                            + "'5',"
                            + "'页面',"
                            + "'" + tADName + "',"
                            + "'',"
                            + "'0',"
                            + "'0',"
                            + "'0',"
                            + "'" + tADCode + "',"
                            + "'',"
                            + "'',"
                            + "'" + tPriority + "',"
                            + "'" + tViews + "',"
                            + "'" + tClicks + "',"
                            + "'" + Passedok + "'"
                            + ")";
                        MysqlExecute(SQLstring);
                        Response.Write("<script>alert('添加成功！');window.location='Advertise_AddAD_Manage.aspx'</script>");
                    }
                }
                
				//以下是最后就是刷新你选版位的JS了。
				DataRow dr=MyDataSet("select * from AdZone where id='"+SafeId(Select1.Text)+"'","sAdZoneJs").Tables[0].Rows[0];
				// The alerts written above do not end the response, so this step runs after both
				// insert and update. Zone types 1 to 6 choose the template passed to WriteJs with
				// the zone id, and any other type only writes a not-found message.
				switch (dr["ZoneType"].ToString())
				{
					case "1":
						WriteJs("/AD/ADTemplate/Template_Banner.js",dr["id"].ToString());
						break;
					case "2":
						WriteJs("/AD/ADTemplate/Template_Pop.js",dr["id"].ToString());
						break;
					case "3":
						WriteJs("/AD/ADTemplate/Template_Move.js",dr["id"].ToString());
						break;
					case "4":
						WriteJs("/AD/ADTemplate/Template_Fixed.js",dr["id"].ToString());
						break;
					case "5":
						WriteJs("/AD/ADTemplate/Template_Float.js",dr["id"].ToString());
						break;
					case "6":
						WriteJs("/AD/ADTemplate/Template_Code.js",dr["id"].ToString());
						break;
					default:	  
						Response.Write("模板未找到");
						break;
				}
				//以上
			}
			else
			{
				Response.Write("<script>alert('请选择此广告所属版位')</script>");
				return;
			}
		}

		/// <summary>
		/// Accepts a picture only if a file was chosen, its browser-sent content type is bmp, jpeg,
		/// pjpeg or gif, it is at most 2048000 bytes, and its lower-cased extension is .jpg, .jpeg,
		/// .bmp or .gif. Each failure writes an alert and returns.
		/// </summary>
		protected void UpImgButton_Click(object sender, System.EventArgs e)
		{
			if (FileUpload1.PostedFile.FileName!="")
			{
				if (FileUpload1.PostedFile.ContentType=="image/bmp" || FileUpload1.PostedFile.ContentType=="image/jpeg" || 
					FileUpload1.PostedFile.ContentType=="image/pjpeg" || FileUpload1.PostedFile.ContentType=="image/gif")
				{
					if (FileUpload1.PostedFile.ContentLength <= 2048000)
					{
						string filename,NewFileName;
						int LastDotChar;
						filename=FileUpload1.PostedFile.FileName;
						LastDotChar=filename.LastIndexOf(".");
						// A name without a dot yields an empty extension, which the check below
						// rejects; "Photo.JPG" gives ".jpg".
						NewFileName=LastDotChar<0 ? "" : filename.Substring(LastDotChar).ToLowerInvariant();
						if (NewFileName!=".jpg" && NewFileName!=".jpeg" && NewFileName!=".bmp" && NewFileName!=".gif")
						{
							Response.Write("<script>alert('文件格式被禁止，只支持jpeg bmp gif格式的图片')</script>");
							return;
						}
						// The new name is the local time to the second as 14 digits plus the
						// extension, so two uploads in the same second with the same extension get
						// the same path.
						NewFileName=DateTime.Now.ToString("yyyyMMddHHmmss")+NewFileName;
						// ImgUrl receives the site-relative address for the submit form, while
						// SaveAs writes to the mapped physical path.
						ImgUrl.Value="/AD/UploadAdPic/"+NewFileName;

						FileUpload1.PostedFile.SaveAs(Server.MapPath("~/AD/UploadAdPic/"+NewFileName));
					}
					else
					{
						Response.Write("<script>alert('文件大了，请勿超过2M')</script>");
						return;
					}

				}
				else
				{
					Response.Write("<script>alert('文件格式被禁止，只支持jpeg bmp gif格式的图片')</script>");
					return;
				}
			}
			else
			{
				Response.Write("<script>alert('图片地址不能为空')</script>");
				return;
			}		
		}

		/// <summary>
		/// Same sequence as the picture upload, but for Flash: content type
		/// application/x-shockwave-flash, at most 4096000 bytes, extension .swf only, and a
		/// timestamp name under /AD/UploadAdFlash.
		/// </summary>
		protected void UpFlashButton_Click(object sender, System.EventArgs e)
		{
			if (FileUpload_Flash.PostedFile.FileName!="")
			{
				if (FileUpload_Flash.PostedFile.ContentType=="application/x-shockwave-flash")
				{
					if (FileUpload_Flash.PostedFile.ContentLength <= 4096000)
					{
						string filename,NewFileName;
						int LastDotChar;
						filename=FileUpload_Flash.PostedFile.FileName;
						LastDotChar=filename.LastIndexOf(".");
						NewFileName=LastDotChar<0 ? "" : filename.Substring(LastDotChar).ToLowerInvariant();
						if (NewFileName!=".swf")
						{
							Response.Write("<script>alert('文件格式被禁止，只支持SWF动画格式')</script>");
							return;
						}
						NewFileName=DateTime.Now.ToString("yyyyMMddHHmmss")+NewFileName;
						FlashUrl.Value="/AD/UploadAdFlash/"+NewFileName;
						FileUpload_Flash.PostedFile.SaveAs(Server.MapPath("/AD/UploadAdFlash/"+NewFileName));
					}
					else
					{
						Response.Write("<script>alert('文件大了，请勿超过4M')</script>");
						return;
					}
				}
				else
				{
					Response.Write("<script>alert('文件格式被禁止，只支持SWF动画格式')</script>");
					return;
				}
			}
			else
			{
				Response.Write("<script>alert('动画地址不能为空')</script>");
				return;
			}		
		}
		/// <summary>
		/// Prepares free text for storage and script output: spaces become &amp;nbsp;, CRLF becomes
		/// &lt;br&gt;, an ASCII apostrophe becomes the full-width '＇', and lower-case "select" gets
		/// a full-width S. For example "it's a\r\nb" becomes "it＇s&amp;nbsp;a&lt;br&gt;b". Replace
		/// is case-sensitive, so "SELECT" passes unchanged.
		/// </summary>
		protected string FormatJsBody(string strbody)
		{
			strbody=strbody.Replace(" ","&nbsp;");
			strbody=strbody.Replace("\r\n","<br>");
			strbody=strbody.Replace("'","＇");
			strbody=strbody.Replace("select","Ｓelect");
			return strbody;
		}

		/// <summary>
		/// Returns the parsed integer as text, or "0" whenever TryParse fails.
		/// </summary>
		static string SafeId(string value)
		{
			int id;
			int.TryParse(value, out id);
			return id.ToString();
		}

	}
}
