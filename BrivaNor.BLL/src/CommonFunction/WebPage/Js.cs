/*
 * Sends alert, popup and redirect scripts to the browser for Web Forms pages in three ways.
 * JsWindows and JsWindowsAndClose write a <script> block straight into the current response, so
 * they suit only full postbacks. RichJsWindows and JsWindows4Mobile register Page startup scripts
 * that run on jQuery document ready and call PopMessageBox, show_message or show_message_g_and_go,
 * which the page must define. The Ajax methods go through ScriptManager so the script runs after
 * an UpdatePanel partial postback. UserControl overloads simply use the control's Page.
 */
using System.Web;
using System.Web.UI;

namespace BrivaNor.BLL.CommonFunction.WebPage
{
    /// <summary>
    /// Js 的摘要说明
    /// </summary>
    public class Js
    {
        /// <summary>
        /// [仅用于同步回发，异步回发页面中无效]滚动对话框，[一定]跳转到指定的页面
        /// </summary>
        /// <param name="message"> 消息文字 </param>
        /// <param name="gourl"> 跳转页面 </param>
        public static void JsWindows(string message, string gourl)
        {
            HttpContext CurrContext = HttpContext.Current;
            if (string.IsNullOrEmpty(gourl))
            {
                // JavaScriptStringEncode escapes quotes, backslashes and characters such as '<',
                // so the message cannot end the '...' literal or the script block early.
                CurrContext.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>");
            }
            else
            {
                // Because alert blocks until dismissed, the navigation to gourl happens only after
                // the user closes the box.
                CurrContext.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');window.location='" + HttpUtility.JavaScriptStringEncode(gourl) + "'</script>");
            }
        }

        /// <summary>
        /// [仅用于同步回发，异步回发页面中无效]滚动对话框，而且还停留在本页面
        /// </summary>
        /// <param name="message"> 消息文字 </param>
        public static void JsWindows(string message)
        {
            // An empty URL selects the alert-only branch.
            JsWindows(message,"");
        }

        /// <summary>
        /// [仅用于同步回发，异步回发页面中无效]滚动对话框并关闭本页窗口
        /// </summary>
        /// <param name="message"></param>
        public static void JsWindowsAndClose(string message)
        {
            //滚动对话框
            HttpContext CurrContext = HttpContext.Current;
            CurrContext.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');window.close();</script>");
            // Response.End stops the request (in ASP.NET it raises ThreadAbortException), so
            // nothing the caller does afterwards reaches the browser and the rest of the page is
            // not rendered.
            CurrContext.Response.End();
        }

        /// <summary>
        /// [在同步回发页面中无效]使用浮动层，漂亮的提示框
        /// </summary>
        /// <param name="Title">提示框标题</param>
        /// <param name="Message">提示框内容</param>
        /// <param name="height">提示框高度</param>
        /// <param name="width">提示框宽度</param>
        public static void RichJsWindows(Page Page, string Title, string Message, int height, int width)
        {
            Title = HttpUtility.JavaScriptStringEncode(Title);
            Message = HttpUtility.JavaScriptStringEncode(Message);
            string jsstr = "";
            jsstr += "\r\n <script type=\"text/javascript\">";
            jsstr += "\r\n $(document).ready(function () {";
            // Height and width are inserted as bare numbers and title and message as quoted
            // strings, passed in the order height, width, title, message.
            jsstr += "\r\n  PopMessageBox(" + height + ", " + width + ", '" + Title + "', '" + Message + "');";
            jsstr += "\r\n });";
            jsstr += "\r\n </script>";
            // A fresh Guid key on each call lets several messages on one page all register, where
            // a repeated type and key would be ignored. The string carries its own <script> tags
            // because this overload does not add them.
            Page.ClientScript.RegisterStartupScript(Page.GetType(), System.Guid.NewGuid().ToString(), jsstr);
        }

        /// <summary>
        /// [在同步回发页面中无效]使用浮动层，漂亮的提示框,使用默认的漂亮的提示框，默认高度100px，宽度300px，
        /// </summary>
        /// <param name="message">漂亮的提示框内容</param>
        public static void RichJsWindows(Page Page, string message)
        {
            RichJsWindows(Page, "消息提示", message, 100, 300);
        }

        /// <summary>
        /// [在同步回发页面中无效]使用浮动层，漂亮的提示框,使用默认的漂亮的提示框，默认标题是“消息提示”
        /// </summary>
        /// <param name="message">漂亮的提示框内容</param>
        public static void RichJsWindows(Page Page, string message, int height, int width)
        {
            RichJsWindows(Page, "消息提示", message, height, width);
        }

        /// <summary>
        /// [在同步回发页面中无效]使用浮动层，漂亮的提示框,使用默认的漂亮的提示框，默认高度100，宽度300
        /// </summary>
        /// <param name="Title">漂亮的提示框标题</param>
        /// <param name="message">漂亮的提示框内容</param>
        public static void RichJsWindows(Page Page, string Title, string message)
        {
            RichJsWindows(Page, Title, message, 100, 300);
        }

        /// <summary>
        /// [在同步回发页面中无效]使用浮动层，漂亮的提示框,使用默认的漂亮的提示框，默认标题是“消息提示”，默认高度100，宽度300
        /// </summary>
        /// <param name="Ctrl">用户控件</param>
        /// <param name="message">漂亮的提示框内容</param>
        public static void RichJsWindows(UserControl Ctrl, string message)
        {
            RichJsWindows(Ctrl.Page, "消息提示", message, 100, 300);
        }

        /// <summary>
        /// [在同步回发页面中无效]使用浮动层，漂亮的提示框,默认高度100，宽度300
        /// </summary>
        /// <param name="Ctrl">用户控件</param>
        /// <param name="Title">漂亮的提示框标题</param>
        /// <param name="message">漂亮的提示框内容</param>
        public static void RichJsWindows(UserControl Ctrl, string Title, string message)
        {
            RichJsWindows(Ctrl.Page, Title, message, 100, 300);
        }


        /// <summary>
        /// [在同步回发页面中无效，用于手机版]显示一条消息框
        /// </summary>
        /// <param name="Page">页面</param>
        /// <param name="Message">消息</param>
        public static void JsWindows4Mobile(Page Page, string Message)
        {
            string jsstr = "";
            jsstr += "\r\n <script type=\"text/javascript\">";
            jsstr += "\r\n $(document).ready(function () {";
            // The message is encoded for the single-quoted argument; show_message must exist on
            // the page when document ready fires.
            jsstr += "\r\n  show_message('" + HttpUtility.JavaScriptStringEncode(Message) + "');";
            jsstr += "\r\n });";
            jsstr += "\r\n </script>";
            Page.ClientScript.RegisterStartupScript(Page.GetType(), System.Guid.NewGuid().ToString(), jsstr);
        }

        /// <summary>
        /// [在同步回发页面中无效，用于手机版]显示一条消息框，然后跳转
        /// </summary>
        /// <param name="Page">页面</param>
        /// <param name="Message">消息</param>
        /// <param name="Url">跳转地址</param>
        public static void JsWindows4Mobile(Page Page, string Message, string Url)
        {
            string jsstr = "";
            jsstr += "\r\n <script type=\"text/javascript\">";
            jsstr += "\r\n $(document).ready(function () {";
            // show_message_g_and_go receives the message first and then the URL, both encoded.
            jsstr += "\r\n  show_message_g_and_go('" + HttpUtility.JavaScriptStringEncode(Message) + "','" + HttpUtility.JavaScriptStringEncode(Url) + "');";
            jsstr += "\r\n });";
            jsstr += "\r\n </script>";
            Page.ClientScript.RegisterStartupScript(Page.GetType(), System.Guid.NewGuid().ToString(), jsstr);
        }

        /// <summary>
        /// [在同步回发页面中无效，用于手机版]显示一条消息框
        /// </summary>
        /// <param name="Ctrl">控件</param>
        /// <param name="message">消息文本</param>
        public static void JsWindows4Mobile(UserControl Ctrl, string message)
        {
            JsWindows4Mobile(Ctrl.Page, message);
        }

        /// <summary>
        /// [在同步回发页面中无效，用于手机版]显示一条消息框，然后跳转
        /// </summary>
        /// <param name="Ctrl">控件</param>
        /// <param name="message">消息文本</param>
        public static void JsWindows4Mobile(UserControl Ctrl, string message, string Url)
        {
            JsWindows4Mobile(Ctrl.Page, message, Url);
        }






        /// <summary>
        /// 执行脚本,用于异步回发.
        /// </summary>
        /// <param name="ctrl">异步回发的Update容器控件</param>
        /// <param name="Js">要执行的脚本</param>
        public static void AjaxExecJs4Mobile(UpdatePanel ctrl, string Js)
        {

            // The type is the UpdatePanel's type and the key is a fixed string shared by all four
            // Ajax methods, unlike the Guid keys used above. addScriptTags is true, so Js must be
            // bare statements; null becomes an empty script.
            ScriptManager.RegisterStartupScript(ctrl, ctrl.GetType(), "AjaxJsWindows4Mobile", Js ?? "", true);

        }

        /// <summary>
        /// 提示消息,用于异步回发.
        /// </summary>
        /// <param name="ctrl">异步回发的Update容器控件</param>
        /// <param name="Message">消息</param>
        public static void AjaxJsWindows4Mobile(UpdatePanel ctrl, string Message)
        {

            ScriptManager.RegisterStartupScript(ctrl, ctrl.GetType(), "AjaxJsWindows4Mobile", "show_message('" + HttpUtility.JavaScriptStringEncode(Message) + "');", true);

        }

        /// <summary>
        /// 提示消息并执行js,用于异步回发.
        /// </summary>
        /// <param name="ctrl">异步回发的Update容器控件</param>
        /// <param name="Message">消息</param>
        /// <param name="Js">Js脚本</param>
        public static void AjaxJsWindows4MobileExecJS(UpdatePanel ctrl, string Message, string Js)
        {

            // Only Message is encoded; Js is appended verbatim after the show_message call and
            // must be complete JavaScript statements.
            ScriptManager.RegisterStartupScript(ctrl, ctrl.GetType(), "AjaxJsWindows4Mobile", "show_message('" + HttpUtility.JavaScriptStringEncode(Message) + "');" + Js, true);

        }

        /// <summary>
        /// 提示消息,并跳转地址页面,用于异步回发.
        /// </summary>
        /// <param name="ctrl">异步回发的Update容器控件</param>
        /// <param name="Message">消息</param>
        /// <param name="Url">跳转地址</param>
        public static void AjaxJsWindows4Mobile(UpdatePanel ctrl, string Message, string Url)
        {

            // Same message-then-redirect call as JsWindows4Mobile with a URL, but delivered
            // through ScriptManager for a partial postback.
            ScriptManager.RegisterStartupScript(ctrl, ctrl.GetType(), "AjaxJsWindows4Mobile", "show_message_g_and_go('" + HttpUtility.JavaScriptStringEncode(Message)  + "','" + HttpUtility.JavaScriptStringEncode(Url)  + "');", true);

        }

    }
}
