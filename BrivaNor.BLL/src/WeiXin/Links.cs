/*
 * Saves and reads the WeChat link list kept in ~/Config/WxLinks.xml, serialised by
 * Weixin_Links_Model, and looks up one link's URL by its code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivaNor.Model;
using BrivaNor.BLL.CommonFunction.Files;
using System.Web;
using BrivaNor.Model.Weixin;

namespace BrivaNor.BLL.WeiXin
{
    public class Links
    {
        public static void Save(List<Weixin_Link_Item> links)
        {
            var model = new Weixin_Links_Model();
            model.Links = links;
            string configValue = model.GetStringData();
            // Overwrites the whole file with the new list; nothing is merged with existing links.
            TxtFile.WriteAll(HttpContext.Current.Server.MapPath("~/Config/WxLinks.xml"), configValue);
        }
        public static List<Weixin_Link_Item> Get()
        {
        try
        {
            string configValue = TxtFile.ReadAll(HttpContext.Current.Server.MapPath("~/Config/WxLinks.xml"));
            var model = new Weixin_Links_Model();
            model.FillDataByString(configValue);
            return model.Links;
        }
        catch (Exception)
        {
            // Any read or parse failure is reported as an empty list.
            return new List<Weixin_Link_Item>();
        }
}
        public static string GetUrl(string code)
        {
            
            // Rereads the file on every call; when several links share a code, the first one in
            // the list wins, and no match gives "".
            var model=Get().Where(x=>x.Code==code).FirstOrDefault();
            if (model != null)
                return model.Url;
            return "";
        }
    
    }
}
