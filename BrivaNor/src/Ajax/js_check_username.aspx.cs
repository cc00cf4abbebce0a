/*
 * Checks whether a username is free for one of three account kinds and writes one plain-text
 * reply. The lowercased type query value picks company, person or school. The username is
 * lowercased and trimmed, then passed through FormatStr. Blocked client addresses and Chinese
 * characters are refused first. After that, the matching Account.GetUserIDByUserName lookup
 * decides: a non-null id means the name is taken, and null gives ok.
 */
using System;
using System.Web;
using BrivaNor.BLL.Company;
using BrivaNor.BLL.Person;
using BrivaNor.BLL.CommonFunction.Str;
using System.Web.UI;
using System.Web.UI.WebControls;
using BrivaNor.BLL.School;

namespace BrivaNor.Ajax
{
    public partial class js_check_username : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string r = "";
            string type = string.IsNullOrEmpty(Request.QueryString["type"]) ? "" : Request.QueryString["type"].ToString().ToLower().Trim();
            string username = string.IsNullOrEmpty(Request.QueryString["username"]) ? "" : Request.QueryString["username"].ToString().ToLower().Trim();
            // A blank username is reported before the type is examined, so a request with neither
            // value still gets the fill-in prompt rather than the parameter error.
            if (username == "")
            {
                r = "请填写用户名";
            }
            else if (type == "company" || type == "person" || type == "school")
            {
                // FormatStr runs only after the blank test, so the blank test sees the trimmed raw
                // value and not the formatted one.
                username = username.FormatStr();
                if (ClassLibrary1.strClass.ReplaceIP(System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]))//IP是禁止用户名
                {
                    r = "您已经被禁止注册";
                }
                else if (ClassLibrary1.strClass.IsChina(username))
                {
                    r = "用户名不能包含中文";
                }
                else
                {
                    // Type can only be one of the three values here, so exactly one case runs and
                    // r is always set.
                    switch (type)
                    {
                        case "company":
                            if (BrivaNor.BLL.Company.Account.GetUserIDByUserName(username) != null)
                            {
                                r = "用户名已经存在，请更换其它用户名！";
                            }
                            else
                            {
                                r = "ok";
                            }
                            break;
                        case "person":
                            if (BrivaNor.BLL.Person.Account.GetUserIDByUserName(username) != null)
                            {
                                r = "用户名已经存在，请更换其它用户名！";
                            }
                            else
                            {
                                r = "ok";
                            }
                            break;
                        case "school":
                            if (BrivaNor.BLL.School.Account.GetUserIDByUserName(username) != null)
                            {
                                r = "用户名已经存在，请更换其它用户名！";
                            }
                            else
                            {
                                r = "ok";
                            }
                            break;
                    }
                }
            }
            else
            {
                // Any other type value, or a missing one with a non-blank username, gets the
                // parameter error.
                r = "参数不正确";
            }

            Response.Clear();
            Response.Write(r);
            Response.End();
        }
    }
}
