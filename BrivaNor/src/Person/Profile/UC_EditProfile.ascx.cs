/*
 * Loads a job seeker's stored profile into the form on the first request. On a save postback it
 * checks the input, stores any uploaded ID-card and diploma images, and writes the profile back.
 * The host must set UserPname before loading, because IntCtrls reads that person's row and
 * SaveProfile updates the same user. CheckInput runs first and stops at the first bad field, so
 * SaveProfile can convert values without catching errors. AlertType picks the script message
 * helper, and a non-empty FinishedGoURL replaces the success message with a redirect.
 */
using System;
using System.Data;
using BrivaNor.UC.Ctrls;
using System.Text.RegularExpressions;
using BrivaNor.Model.Dictionary.Enums;
using System.Web.UI.WebControls;


namespace BrivaNor.Person.Profile
{
    public partial class UC_EditProfile : System.Web.UI.UserControl
    {
        /// <summary>
        /// File names of the two ID-card images, set by IntCtrls on the first request and by
        /// SaveProfile after an upload; they are not kept in ViewState, so each postback starts
        /// with them null.
        /// </summary>
        public string idCode1;
        public string idCode2;
        /// <summary>
        /// Diploma image file name, with the same lifetime as idCode1 and idCode2: null on each
        /// postback until an upload sets it.
        /// </summary>
        public string eduPic;

        /// <summary>
        /// Defaults to "1" when never set; "1" routes messages through RichJsWindows with this
        /// control, and any other value through JsWindows.
        /// </summary>
        public string AlertType
        {
            get
            {
                if (ViewState["AlertType"] == null)
                {
                    return "1";
                }
                return ViewState["AlertType"].ToString();
            }
            set
            {
                ViewState["AlertType"] = value;
            }
        }
        /// <summary>
        /// Has no default: reading it before it is set calls ToString on a missing ViewState entry
        /// and throws, so the host must assign it before the first load.
        /// </summary>
        public string UserPname
        {
            get
            {
                return ViewState["UserPname"].ToString();
            }
            set
            {
                ViewState["UserPname"] = value;
            }
        }

        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email
        {
            get
            {
                return ViewState["Email"] == null ? "" : ViewState["Email"].ToString();
            }
            set
            {
                ViewState["Email"] = value;
            }
        }

        /// <summary>
        /// Empty means stay on the page and show a message after saving; any other value makes
        /// SaveProfile redirect there.
        /// </summary>
        public string FinishedGoURL
        {
            get
            {
                return ViewState["FinishedGoURL"] == null ? "" : ViewState["FinishedGoURL"].ToString();
            }
            set
            {
                ViewState["FinishedGoURL"] = value;
            }
        }     
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling only on the first request lets postback values come back from ViewState;
            // reloading on a save postback would overwrite what the user typed.
            if (Page.IsPostBack == false)
            {
                IntCtrls();
            }
        }
        private void IntCtrls()
        {
            // The five dictionary lists are filled first, before their stored values are selected
            // below.
            this.DDL_PersonNowStatus.IntItems(DictionaryType.PersonNowStatus);

            this.DDL_PoliticalLandscapeID.IntItems(DictionaryType.ZhengZhi);

            this.DDL_EducationTypeID.IntItems(DictionaryType.ZuiGaoXueLi);

            this.DDL_Langid.IntItems(DictionaryType.ShangChuangYuYan);

            this.DDL_WorkYears.IntItems(DictionaryType.WorkYears);

            DataTable dtPerson = BrivaNor.BLL.Person.Profile.GetPersonDetails(this.UserPname);
            // With no row for the user, the lists stay filled and all text boxes stay blank.
            if (dtPerson.Rows.Count > 0)
            {
                DataRow row = dtPerson.Rows[0];

                this.DDL_Sex.SelectedValue = row["Sex"].ToString();
                this.DDL_Langlevel.SelectedValue = row["Langlevel"].ToString();

                // Only Value carries the stored ID; Text is left empty.
                this.DDL_PersonNowStatus.SelectItem = new ListItem() { Text = "", Value = row["PersonNowStatus"].ToString() };
                this.DDL_PoliticalLandscapeID.SelectItem = new ListItem() { Text = "", Value = row["PoliticalLandscapeID"].ToString() };
                this.DDL_EducationTypeID.SelectItem = new ListItem() { Text = "", Value = row["EducationTypeID"].ToString() };
                this.DDL_Langid.SelectItem = new ListItem() { Text = "", Value = row["Langid"].ToString() };
                this.DDL_WorkYears.SelectItem = new ListItem() { Text = "", Value = row["WorkYears"].ToString() };
                // A stored height of zero or less leaves the box blank instead of showing 0.
                if (Convert.ToInt32(row["ShenGao"]) > 0)
                {
                    this.t_ShenGao.Text = row["ShenGao"].ToString();
                }
                // A null birthday gives an empty box; otherwise it shows as four-digit year, month
                // and day joined by hyphens.
                this.t_Birthday.Text = row["Birthday"] is DBNull ? "" : (Convert.ToDateTime(row["Birthday"]).ToString("yyyy-MM-dd").Replace("/", "-"));

                this.pEmail.Text = row["Email"].ToString();

                this.t_HuJi.Text = row["HuJi"].ToString();
                this.t_IdCode.Text = row["IdCode"].ToString();
                this.t_Mobile.Text = row["Mobile"].ToString();
                this.t_Nengli.Text = row["Nengli"].ToString();
                this.t_Oicq.Text = row["Oicq"].ToString();
                this.t_Personintro.Text = row["Personintro"].ToString();
                this.t_Professional.Text = row["Professional"].ToString();
                this.t_Race.Text = row["Race"].ToString();
                this.t_RealName.Text = row["RealName"].ToString();
                this.t_School.Text = row["School"].ToString();
                this.t_XianJuDi.Text = row["XianJuDi"].ToString();
                
                //身份证上传
                if (!string.IsNullOrEmpty(row["IDCode_Pic"].ToString()))
                {
                    // The column holds two names joined by a comma, in the order SaveProfile
                    // writes them; the first part goes to idCode1 and the second to idCode2.
                    this.idCode1 = row["IDCode_Pic"].ToString().Split(',')[0];
                    this.idCode2 = row["IDCode_Pic"].ToString().Split(',')[1];
                }
                //教育编号图片地址
                if (!string.IsNullOrEmpty(row["Education_Pic"].ToString()))
                {
                    this.eduPic = row["Education_Pic"].ToString();
                }

                string showOrDisable = row["ShowOrDisable"].ToString();
                if (!string.IsNullOrEmpty(showOrDisable))
                {
                    string[] showordisable = showOrDisable.Split(',');
                    // The checkbox is cleared only when the first comma-separated entry is exactly
                    // s_lxdh; any other first entry checks it.
                    this.yc_lxdh.Checked = showordisable[0] == "s_lxdh" ? false : true;

                }
            }
        }
        protected void btn_save_Click(object sender, EventArgs e)
        {
            SaveProfile();
        }
        private void SaveProfile()
        {
            // When a check fails, CheckInput has already shown its message, and nothing is
            // uploaded or saved.
            if (CheckInput())
            {
                string r_Sex = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.DDL_Sex.SelectedValue);
                string r_Langlevel = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.DDL_Langlevel.SelectedValue);

                // Each of these four values passed the same Convert.ToInt32 test in CheckInput
                // before reaching here.
                int PersonNowStatus = Convert.ToInt32(this.DDL_PersonNowStatus.SelectItem.Value);
                int PoliticalLandscapeID = Convert.ToInt32(this.DDL_PoliticalLandscapeID.SelectItem.Value);
                int EducationTypeID = Convert.ToInt32(this.DDL_EducationTypeID.SelectItem.Value);
                int Langid = Convert.ToInt32(this.DDL_Langid.SelectItem.Value);
                int WorkYears = Convert.ToInt32(this.DDL_WorkYears.SelectedItemValue);

                // Height and birthday were parsed from the same text in CheckInput, so these
                // conversions succeed here.
                int t_ShenGao = Convert.ToInt32(this.t_ShenGao.Text);
                DateTime t_Birthday = Convert.ToDateTime(this.t_Birthday.Text.Trim());

                // The t_HuJi text is held in MyDHCode and assigned to the model's HuJi below.
                string MyDHCode = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_HuJi.Text.Trim());
                // Uppercasing after FormatStr means a lowercase letter typed in the ID code is
                // stored uppercase.
                string t_IdCode = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_IdCode.Text.Trim()).ToUpper();
                string t_Nengli = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Nengli.Text.Trim());
                string t_Personintro = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Personintro.Text.Trim());
                string t_Professional = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Professional.Text.Trim());
                string t_Race = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Race.Text.Trim());
                string t_RealName = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_RealName.Text.Trim());
                string t_School = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_School.Text.Trim());
                string t_XianJuDi = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_XianJuDi.Text.Trim());

                string t_Mobile = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Mobile.Text.Trim());
                // Always an empty string when it is passed to UpdateContactDetails below.
                string t_HouTai_YouxiangDiZhi = "";
                string pEmail = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.pEmail.Text.Trim());
                string t_Oicq = BrivaNor.BLL.CommonFunction.Str.StrEncode.FormatStr(this.t_Oicq.Text.Trim());

                // All three images are saved into this one folder; the prefixes sfz1_, sfz2_ and
                // xl_ keep names apart when several are saved in the same second.
                string savefileName = Server.MapPath("~/person/UpImage/sfzPic/");

                System.Web.HttpPostedFile file = this.idCode_UpLoad_1.PostedFile;
                // The image is saved only when upLoadFile returns true for this file with these
                // MIME types, extensions and the 5000000 limit; otherwise idCode1 stays as it was,
                // which is null on a postback.
                if (BrivaNor.Code.UpLoadFile.upLoadFile(file, "image/png,image/jpeg,image/pjpeg,image/gif", "png,jpg,gif", 5000000))
                {
                    string fileName = file.FileName;
                    // The extension keeps its dot and is taken from the last one, so photo.v2.jpg
                    // gives .jpg.
                    string fileExtension = fileName.Substring(fileName.LastIndexOf("."));
                    // The name is sfz1_ plus the time to the second and a random suffix, so it reads
                    // as sfz1_, then 14 digits, an underscore and 32 hex digits, then for example .jpg.
                    idCode1 = "sfz1_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N") + fileExtension;
                    file.SaveAs(savefileName + idCode1);
                }
                System.Web.HttpPostedFile file2 = this.idCode_UpLoad_2.PostedFile;
                if (BrivaNor.Code.UpLoadFile.upLoadFile(file2, "image/png,image/jpeg,image/pjpeg,image/gif", "png,jpg,gif", 5000000))
                {
                    string fileName = file2.FileName;
                    string fileExtension = fileName.Substring(fileName.LastIndexOf("."));
                    // Same scheme as the first side with prefix sfz2_, so both sides uploaded in
                    // one second still get different names.
                    idCode2 = "sfz2_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N") + fileExtension;
                    file2.SaveAs(savefileName + idCode2);
                }

                //保存教育编号图片
                System.Web.HttpPostedFile file3 = this.edu_UpLoad.PostedFile;
                if (BrivaNor.Code.UpLoadFile.upLoadFile(file3, "image/png,image/jpeg,image/pjpeg,image/gif", "png,jpg,gif", 5000000))
                {
                    string fileName = file3.FileName;
                    string fileExtension = fileName.Substring(fileName.LastIndexOf("."));
                    // The letters x and l are not DateTime format specifiers and pass through
                    // literally, so the name becomes xl_ plus 14 digits, a random suffix and the extension.
                    eduPic = DateTime.Now.ToString("xl_yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N") + fileExtension;
                    file3.SaveAs(savefileName + eduPic);
                }

                // Contact details, including the checkbox state, are written by their own call
                // before the model's Update.
                BrivaNor.Code.Person_Basemeans Person_BasemeansModel = new BrivaNor.Code.Person_Basemeans(UserPname);
                BrivaNor.BLL.Person.Profile.UpdateContactDetails(UserPname, t_Mobile, t_HouTai_YouxiangDiZhi, t_Oicq, this.yc_lxdh.Checked);
                Person_BasemeansModel.Sex = r_Sex;
                Person_BasemeansModel.Langlevel = r_Langlevel;
                Person_BasemeansModel.PersonNowStatus = PersonNowStatus;
                Person_BasemeansModel.PoliticalLandscapeID = PoliticalLandscapeID;
                Person_BasemeansModel.Email = pEmail;
                Person_BasemeansModel.EducationTypeID = EducationTypeID;
                Person_BasemeansModel.Langid = Langid;
                Person_BasemeansModel.WorkYears = WorkYears;
                Person_BasemeansModel.Birthday = t_Birthday;
                Person_BasemeansModel.HuJi = MyDHCode;
                Person_BasemeansModel.IdCode = t_IdCode;
                Person_BasemeansModel.Nengli = t_Nengli;
                Person_BasemeansModel.Personintro = t_Personintro;
                Person_BasemeansModel.Professional = t_Professional;
                Person_BasemeansModel.Race = t_Race;
                Person_BasemeansModel.RealName = t_RealName;
                Person_BasemeansModel.School = t_School;
                Person_BasemeansModel.ShenGao = t_ShenGao;
                Person_BasemeansModel.XianJuDi = t_XianJuDi;
                //保存身份证图片路径，只传了一面时另一面沿用原图
                string[] oldIdPic = (Person_BasemeansModel.IDCode_Pic ?? "").Split(',');
                if ((idCode1 == null) != (idCode2 == null) && oldIdPic.Length > 1)
                {
                    idCode1 = idCode1 ?? oldIdPic[0];
                    idCode2 = idCode2 ?? oldIdPic[1];
                }
                if (idCode1 != null && idCode2 != null)
                {
                    Person_BasemeansModel.IDCode_Pic = idCode1 + "," + idCode2;
                }
                //保存教育编号图片路径
                if (eduPic != null)
                {
                    Person_BasemeansModel.Education_Pic = eduPic;
                }

                Person_BasemeansModel.Update();
                // An empty FinishedGoURL shows a saved message in the style AlertType picks;
                // otherwise the browser is redirected.
                if (string.IsNullOrEmpty(this.FinishedGoURL))
                {
                    if (this.AlertType == "1")
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "个人信息已经保存！");
                    }
                    else
                    {
                        BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("个人信息已经保存！");
                    }
                }
                else
                {
                    // Response.Redirect with one argument ends the response, so nothing after it
                    // runs.
                    this.Response.Redirect(this.FinishedGoURL);
                }
            }
        }
        /// <summary>
        /// Checks run in a fixed order and return false at the first failure after showing one
        /// message, so the user sees one problem per save. Each try block only tests that the
        /// conversion succeeds and discards the result. An empty height or birthday fails here,
        /// because Convert.ToInt32 and Convert.ToDateTime throw on an empty string.
        /// </summary>
        private bool CheckInput()
        {
            try
            {
                // Any exception counts as invalid, including a number too large for int; for
                // example "175" passes and "175cm" fails.
                Convert.ToInt32(this.t_ShenGao.Text);
            }
            catch (Exception)
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请填写身高！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("身高填写不正确！");
                }
                return false;
            }
            try
            {
                // The text is trimmed here just as in SaveProfile, so surrounding spaces do not
                // fail the check.
                Convert.ToDateTime(this.t_Birthday.Text.Trim());
            }
            catch (Exception)
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "生日格式不正确！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("生日格式不正确！");
                }
                return false;
            }

            try
            {
                // If SelectItem is null, reading Value throws and is caught the same way as a
                // non-numeric value.
                Convert.ToInt32(this.DDL_PersonNowStatus.SelectItem.Value);
            }
            catch (Exception)
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择工作状态！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择工作状态！");
                }
                return false;
            }

            try
            {
                Convert.ToInt32(this.DDL_PoliticalLandscapeID.SelectItem.Value);
            }
            catch (Exception)
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择政治面貌！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择政治面貌！");
                }
                return false;
            }

            try
            {
                Convert.ToInt32(this.DDL_EducationTypeID.SelectItem.Value);
            }
            catch (Exception)
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择最高学历！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择最高学历！");
                }
                return false;
            }

            try
            {
                Convert.ToInt32(this.DDL_Langid.SelectItem.Value);
            }
            catch (Exception)
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "请选择擅长语言！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择擅长语言！");
                }
                return false;
            }

            try
            {
                Convert.ToInt32(this.DDL_WorkYears.SelectItem.Value);
            }
            catch (Exception)
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "工作经验填写不正确！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("请选择工作经验！");
                }
                return false;
            }

            // The pattern needs a leading 1, then characters from the bracket set, then nine
            // digits; 13812345678 matches as 1, then 3, then 812345678.
            if (!Regex.IsMatch(t_Mobile.Text.Trim(), @"^1[35687]\d{9}$"))
            {
                if (this.AlertType == "1")
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.RichJsWindows(this, "手机号码格式不正确！");
                }
                else
                {
                    BrivaNor.BLL.CommonFunction.WebPage.Js.JsWindows("手机号码格式不正确！");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same save path as btn_save_Click, with the ImageButton click signature.
        /// </summary>
        protected void btn_save_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            SaveProfile();
        }
    }
}
