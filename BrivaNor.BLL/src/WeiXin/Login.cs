/*
 * Business-layer pass-throughs for WeChat login records, keyed either by numeric id or by OpenID;
 * only Add and Update do work of their own, stamping timestamps before the data layer saves.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using BrivaNor.Model;

namespace BrivaNor.BLL.WeiXin
{
    public class Login
    {
        public static bool Add(BrivaNor.Model.Weixin.Weixin_Login_Model model)
        {
            // All three dates are set from separate DateTime.Now calls, so they can differ by a
            // few ticks.
            model.CreateDate = DateTime.Now;
            model.LatestRefreshDate = DateTime.Now;
            model.UpdateDate = DateTime.Now;
            return BrivaNor.DAL.WeiXin.Login.Add(model);
        }
        public static bool Update(BrivaNor.Model.Weixin.Weixin_Login_Model model)
        {
            // Only UpdateDate is refreshed; CreateDate and LatestRefreshDate are saved as they are
            // on the model.
            model.UpdateDate = DateTime.Now;
            return BrivaNor.DAL.WeiXin.Login.Update(model);
        }
        public static bool Delete(int Weixin_Login_ID)
        {
            return BrivaNor.DAL.WeiXin.Login.Delete(Weixin_Login_ID);
        }
        public static bool Delete(string OpenID)
        {
            return BrivaNor.DAL.WeiXin.Login.Delete(OpenID);
        }
        public static BrivaNor.Model.Weixin.Weixin_Login_Model Get(string OpenID)
        {
            return BrivaNor.DAL.WeiXin.Login.Get(OpenID);
        }
        public static BrivaNor.Model.Weixin.Weixin_Login_Model Get(int Weixin_Login_ID)
        {
            return BrivaNor.DAL.WeiXin.Login.Get(Weixin_Login_ID);
        }
    }
}
