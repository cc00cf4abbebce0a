/*
 * Stores and reads the list of security questions offered for each of the three user types, one
 * text config file per type. Save normalises the submitted text into distinct lines joined with
 * "\n". Get4DropdownList and FillDropdownList read those lines back for a drop-down, and Get
 * returns the raw file text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using BrivaNor.Model;
using Enums = BrivaNor.Model.User.Enums;
using BrivaNor.BLL.CommonFunction.Files;

namespace BrivaNor.BLL.User
{
    public class SafeQuestions
    {
        private static string person_config_file = "~/Config/SafeQuestions_person.config";
        private static string company_config_file = "~/Config/SafeQuestions_company.config";
        private static string school_config_file = "~/Config/SafeQuestions_school.config";
        public static void Save(string questions, Enums.UserType user_type)
        {
            List<string> list = new List<string>();
            // All spaces are removed, not only at the ends, and lines are split on "\r" after
            // turning "\r\n" into "\r": "a b\r\nc\r\n\r\na b" becomes the entries "ab" and "c".
            var data = questions.Replace(" ", "").Replace("\r\n", "\r").Split('\r').Where(x => !string.IsNullOrEmpty(x)).Select(x => x.Trim()).Distinct().ToList();
            foreach (var d in data)
            {
                list.Add(d);
            }
            string tmp = "";
            foreach (var l in list)
            {
                tmp += "\n" + l;
            }
            // Strips the leading "\n" added by the join loop; with no questions an empty string is
            // written, clearing the file.
            if (tmp != "")
                tmp = tmp.Substring(1);
            // A user type outside the three cases writes nothing.
            switch (user_type)
            {
                case Enums.UserType.个人用户: TxtFile.WriteAll(HttpContext.Current.Server.MapPath(person_config_file), tmp);
                    break;
                case Enums.UserType.企业用户: TxtFile.WriteAll(HttpContext.Current.Server.MapPath(company_config_file), tmp);
                    break;
                case Enums.UserType.校园用户: TxtFile.WriteAll(HttpContext.Current.Server.MapPath(school_config_file), tmp);
                    break;
            }
        }

        /// <summary>
        /// Items are appended, not replacing existing ones, and each question is both the text and
        /// the value.
        /// </summary>
        public static void FillDropdownList(DropDownList ctrl, Enums.UserType user_type)
        {
            var data = Get4DropdownList(user_type);
            foreach (var d in data)
            {
                ctrl.Items.Add(new ListItem() { Text = d, Value = d });
            }
        }
        public static List<string> Get4DropdownList(Enums.UserType user_type)
        {
            try
            {
                string tmp = "";
                switch (user_type)
                {
                    case Enums.UserType.个人用户: tmp = TxtFile.ReadAll(HttpContext.Current.Server.MapPath(person_config_file));
                        break;
                    case Enums.UserType.企业用户: tmp = TxtFile.ReadAll(HttpContext.Current.Server.MapPath(company_config_file));
                        break;
                    case Enums.UserType.校园用户: tmp = TxtFile.ReadAll(HttpContext.Current.Server.MapPath(school_config_file));
                        break;
                }
                // An unmatched user type leaves tmp empty, which filters down to an empty list;
                // duplicate lines in the file appear once.
                return tmp.Split('\n').Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }
        public static string Get(Enums.UserType user_type)
        {
            try
            {
                string tmp = "";
                switch (user_type)
                {
                    case Enums.UserType.个人用户: tmp = TxtFile.ReadAll(HttpContext.Current.Server.MapPath(person_config_file));
                        break;
                    case Enums.UserType.企业用户: tmp = TxtFile.ReadAll(HttpContext.Current.Server.MapPath(company_config_file));
                        break;
                    case Enums.UserType.校园用户: tmp = TxtFile.ReadAll(HttpContext.Current.Server.MapPath(school_config_file));
                        break;
                }
                return tmp;
            }
            catch (Exception)
            {
                // Returns the file contents as stored, or an empty string when reading fails.
                return "";
            }
        }
    }
}
