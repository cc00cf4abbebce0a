/*
 * Handles a logged-in hunter's certification forms. Every request first loads the hunter's
 * Hunter_Person row into model, and then the action value picks a branch. searchCompany returns up
 * to ten company names containing the posted text as JSON. editsfz, edit_Company and edit_congye
 * each copy the non-empty request fields onto model, set their own verification flag and the
 * overall sure flag to 0, and save with bll.Update. Because model is loaded before the branches,
 * fields that are not sent keep their stored values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrivaNor.BLL.Config;
 
using BrivaNor.Model;
using BrivaNor.Code;
using LitJson;
using ClassLibrary1;

namespace BrivaNor.lietou_Person
{
    public partial class certification : System.Web.UI.Page
    {
        public UIConfig UI = new UIConfig();
        /// <summary>
        /// The empty instance stands only until Page_Load replaces it with the stored row for the
        /// cookie id.
        /// </summary>
        public BrivaNor.Model.Hunter_Person model = new BrivaNor.Model.Hunter_Person();
        private BrivaNor.BLL.Hunter_Person bll = new BrivaNor.BLL.Hunter_Person();
        protected void Page_Load(object sender, EventArgs e)
        {
            c1.Hunter_Person_Login();

            string hID = Request.Cookies["hunter_person"]["id"];
            model = bll.GetModel(int.Parse(hID));


            if (c1.q("action") == "searchCompany")
            {
                Hunter_gs_Basemeans cb = new Hunter_gs_Basemeans();
                // The first argument caps the result at 10 rows. The name is quote-doubled and
                // wrapped in % signs, so any company name containing the text matches.
                DataTable dt = cb.GetList(10, "companyName like '%" + SqlText(c1.F("name")) + "%'").Tables[0];
                // When nothing matches, the reply is -1 with a message rather than an empty array.
                if (dt.Rows.Count > 0)
                {
                    JsonData jsonlist = new JsonData();

                    foreach (DataRow dr in dt.Rows)
                    {
                        JsonData jcompanyDataList = new JsonData();
                        jcompanyDataList["cname"] = dr["CompanyName"].ToString();
                        jsonlist.Add(jcompanyDataList);
                    }

                    c1.JsonWrite(0, jsonlist);
                }

                else
                {
                    c1.JsonWrite(-1, "无此公司");
                }
            }
            if (Request.QueryString["action"] == "editsfz")
            {
                if (!string.IsNullOrEmpty(Request["user_name"]))
                {
                    model.UserName = Request["user_name"];
                }
                if (!string.IsNullOrEmpty(Request["sex"]))
                {
                    model.sex = Request["sex"];
                }
                if (!string.IsNullOrEmpty(Request["handheld_ID_photo"]))
                {
                    model.sfzImg = Request["handheld_ID_photo"];
                }
                if (!string.IsNullOrEmpty(Request["h_photo"]))
                {
                    model.headimg = Request["h_photo"];
                }
                // Any save through this branch clears both sfzSure and sure, even when no field
                // was sent, so the record returns to the unverified state.
                model.sfzSure = 0;
                model.sure = 0;

                bll.Update(model);

                c1.JsonWrite(0, "修改完成");
            }
            if (Request.QueryString["action"] == "edit_Company")
            {
                string hcompName = Request["hcompName"];
                string currentTitle = Request["currentTitle"];
                string mail = Request["mail"];
                string gsimg = Request["gsimgInput"];

                if (!string.IsNullOrEmpty(hcompName))
                {
                    model.Company = hcompName;
                }
                if (!string.IsNullOrEmpty(currentTitle))
                {
                    model.currentTitle = currentTitle;
                }
                if (!string.IsNullOrEmpty(mail))
                {
                    model.email = mail;
                }
                if (!string.IsNullOrEmpty(gsimg))
                {
                    model.CompanyImg = gsimg;
                }
                // Changing company data resets CompanySure and sure to 0 in the same way as the
                // identity branch.
                model.CompanySure = 0;
                model.sure = 0;


                bll.Update(model);
                c1.JsonWrite(0, "修改完成");
            }
            if (Request.QueryString["action"] == "edit_congye")
            {
                string workadd = Request["workadd"];
                string workadds = Request["workadds"];
                // The working time arrives in the request field named modules.
                string workingTime = Request["modules"];
                string TradeID = Request["TradeID"];
                string TradeIDs = Request["TradeIDs"];
                string position = Request["position"];
                string positions = Request["positions"];

                // workadd is the address id and workadds is its text. Both are written only when
                // the id is present, so a text sent without an id is ignored. TradeID/TradeIDs and
                // position/positions are paired the same way.
                if (!string.IsNullOrEmpty(workadd))
                {
                    model.address = workadds;
                    model.addressID = workadd;
                }
                if (!string.IsNullOrEmpty(workingTime))
                {
                    model.workingTime = workingTime;
                }
                if (!string.IsNullOrEmpty(TradeID))
                {
                    model.TradeID = TradeID;
                    model.TradeText = TradeIDs;
                }
                if (!string.IsNullOrEmpty(position))
                {
                    model.JobID = position;
                    model.JobText = positions;
                }
                // congyeSure and sure are set to 0 on every save through this branch.
                model.congyeSure = 0;
                model.sure = 0;

                bll.Update(model);

                c1.JsonWrite(0, "修改完成");
            }
        }

        private Class1 c1 = new Class1();

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so a'b becomes a''b. A null
        /// value comes back as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
