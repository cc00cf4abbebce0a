/*
 * Builds and caches, for each host domain, a JavaScript block that feeds the Flash ad rotator, and
 * keeps the player's width and height in an XML file under ~/Config. GetAdJs returns the cached
 * file named after the current host when it exists. Otherwise it creates the folder, reads the JS
 * template, declares the size variables from GetConfig and appends one array entry per ad from the
 * data layer for the current sub-site. It then writes the result to the cache file and returns it.
 * GetAdJs never rewrites an existing file, so DeleteJsCache is what makes later calls rebuild
 * after SaveConfig or ad changes.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using BrivaNor.BLL.CommonFunction.Files;
using System.Data;
using BrivaNor.BLL.SubSites;
using BrivaNor.DAL.AD;
using BrivaNor.Model.AD;

namespace BrivaNor.BLL.AD
{
    /// <summary>
    /// Flash广告业务逻辑
    /// </summary>
    public class ADFlash
    {
        /// <summary>
        /// These are application-relative paths resolved through Server.MapPath on each use, so
        /// every method here needs a live HttpContext.
        /// </summary>
        private static string ConfigFile = "~/Config/FlashADSettings.xml";
        private static string JsFolder = "~/ad/FlashAD/";
        private static string JsTemplate = "~/ad/ADTemplate/Template_IndexAD.js";

        #region Common

        /// <summary>
        /// 取得广告JS所在目录的物理路径
        /// </summary>
        /// <returns></returns>
        private static string GetJsFolder()
        {
            return HttpContext.Current.Server.MapPath(JsFolder);
        }

        /// <summary>
        /// 创建广告JS的目录
        /// </summary>
        public static void CreateJsFolder()
        {
            string _jsFolder = HttpContext.Current.Server.MapPath(JsFolder);
            if (!Directory.Exists(_jsFolder))
            {
                Directory.CreateDirectory(_jsFolder);
            }
        }

        /// <summary>
        /// 删除JS缓存
        /// </summary>
        /// <returns></returns>
        public static bool DeleteJsCache()
        {
            string _jsFolder = GetJsFolder();
            // Folder.DeleteFolder deletes the files in this folder and its subfolders; its result
            // and message are not checked, and true is returned in every case.
            if (Directory.Exists(_jsFolder))
            {
                string message = "";
                Folder.DeleteFolder(_jsFolder, ref message);
            }
            return true;
        }

        /// <summary>
        /// 保存Flash广告配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public static bool SaveConfig(ADFlashConfig config)
        {
            // This writes a DataSet with one table and one row; GetConfig reads it back from
            // Tables[0].Rows[0], so these column names must match the ones read there.
            DataSet ds = new DataSet();
            DataTable dtConfig = new DataTable();
            dtConfig.Columns.Add("Width");
            dtConfig.Columns.Add("Height");

            DataRow dr = dtConfig.NewRow();
            dr["Width"] = config.Width;
            dr["Height"] = config.Height;
            dtConfig.Rows.Add(dr);

            ds.Tables.Add(dtConfig);
            ds.WriteXml(HttpContext.Current.Server.MapPath(ConfigFile));
            return true;
        }

        /// <summary>
        /// 取得Flash广告配置
        /// </summary>
        /// <returns></returns>
        public static ADFlashConfig GetConfig()
        {
            // The constructor defaults (400 by 300) are returned when the file is missing, and
            // also when reading or converting fails, because the catch swallows those errors.
            ADFlashConfig config = new ADFlashConfig();
            string _xmlFile = HttpContext.Current.Server.MapPath(ConfigFile);
            if (File.Exists(_xmlFile))
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(_xmlFile);
                    config.Height = Convert.ToInt32(ds.Tables[0].Rows[0]["Height"]);
                    config.Width = Convert.ToInt32(ds.Tables[0].Rows[0]["Width"]);
                }
                catch
                {
                }
            }
            return config;
        }

        #endregion Common

        /// <summary>
        /// 取得广告js
        /// </summary>
        /// <returns></returns>
        public static string GetAdJs()
        {
            // The host names the cache file: host "abc" gives abc.js in the JS folder, so each
            // domain keeps its own copy.
            string host = Host.GetCurrentHostDomain();
            //先取得文件
            string _jsFile = GetJsFolder() + "\\" + host + ".js";
            if (File.Exists(_jsFile))
            {
                return TxtFile.ReadAll(_jsFile);
            }
            else
            {
                StringBuilder sb = new StringBuilder();

                string _template = "";
                //创建目录
                CreateJsFolder();

                string _jsTemplateFile = HttpContext.Current.Server.MapPath(JsTemplate);
                // When the template is missing nothing is cached and a message string is returned
                // in place of script, so the next call tries again.
                if (File.Exists(_jsTemplateFile))
                {
                    _template = TxtFile.ReadAll(_jsTemplateFile);
                    ADFlashConfig config = GetConfig();

                    // These declarations come before the template text, which is appended last and
                    // can therefore use swf_width, swf_height and the three arrays.
                    sb.Append("\r\nvar filesarr = new Array();");

                    sb.Append("\r\nvar linksarr = new Array();");
                    sb.Append("\r\nvar textsarr = new Array();");
                    sb.Append("\r\nvar swf_width = " + config.Width + ";");
                    sb.Append("\r\nvar swf_height = " + config.Height + ";");
                    sb.Append("\r\nvar files='';");
                    sb.Append("\r\nvar links='';");
                    sb.Append("\r\nvar texts='';");
                    sb.Append(@"");

                    FlashAdSearchKey Key = new FlashAdSearchKey();
                    Key.SubSiteID = Host.GetCurrentDomainID();
                    // Each ad's ID is the array index, so the arrays have gaps when IDs are not
                    // consecutive; ID 7 produces filesarr[7] = "AD/UploadAdPic/<image>".
                    foreach (FlashAdItem item in DAL.AD.FlashAd.GetAds4Show(Key))
                    {
                        sb.Append("\r\nfilesarr[" + item.ID + "] = \"AD/UploadAdPic/" + item.AdImage + "\";");
                        sb.Append("\r\nlinksarr[" + item.ID + "] = \"" + item.AdURL + "\";");
                        sb.Append("\r\ntextsarr[" + item.ID + "] = \"" + item.AdTitle + "\";");

                        sb.Append("\r\n");
                    }
                    sb.Append("\r\n" + _template);
                    string s = sb.ToString();
                    //写到文件
                    TxtFile.WriteAll(_jsFile, s);

                    return s;
                }
                else
                {
                    return "Flash广告模板不存在，请联系网站制作人。";
                }
            }
        }
    }

    /// <summary>
    /// Flash广告配置
    /// </summary>
    public class ADFlashConfig
    {
        /// <summary>
        /// These are the defaults GetConfig returns when no stored settings can be read.
        /// </summary>
        public ADFlashConfig()
        {
            Width = 400;
            Height = 300;
        }

        /// <summary>
        /// 默认显示的宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 默认显示的高度
        /// </summary>
        public int Height { get; set; }
    }
}
