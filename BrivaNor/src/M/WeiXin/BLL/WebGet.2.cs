/*
 * Fetches a URL with a blocking request and returns the body as text. The WeChat sign-in pages
 * call it for OAuth endpoints and then search the returned text.
 */
using System;
using System.Net;
using System.IO;
using System.Web;
namespace BrivaNor.M.WeiXin.BLL
{
    /// <summary>
    /// 抓取网页
    /// </summary>
    public class WebGet
    {
        /// <summary>
        /// 得到实际网址内容
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetWebContent(string url)
        {
            // "" is returned for a 404 or 400 status and for any caught exception, so callers
            // cannot tell a failure from an empty body.
            string strResult = "";		//返回结果为空值

            // All steps sit inside the try, so any exception from creating the request, getting
            // the response or reading it ends in "". The StreamReader decodes as UTF-8 unless a
            // byte-order mark says otherwise.
            try
            {
                //HttpContext类的当前实例
                HttpContext context = System.Web.HttpContext.Current;

                //假设已经知道抓取哪个URL
                WebRequest wReq = WebRequest.Create(url);

                //得到用户的默认凭据
                wReq.Credentials = CredentialCache.DefaultCredentials;

                //根据URL获得远程响应的返回
                HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse();

                //判断是否已经请求成功
                if (wResp.StatusCode == HttpStatusCode.NotFound)
                {
                    // The response is closed before the early return so its connection is
                    // released.
                    wResp.Close();
                    return strResult;
                }

                //判断是否请求出错...  
                if (wResp.StatusCode == HttpStatusCode.BadRequest)
                {
                    wResp.Close();
                    return strResult;
                }

                //获取该请求的数据流
                System.IO.Stream s = wResp.GetResponseStream();

                //得到一个流读取器，用来获取文件的内容
                System.IO.StreamReader sr = new System.IO.StreamReader(s);

                //读回内容并给于显示
                strResult = sr.ReadToEnd();

                //关闭流读取器
                sr.Close();

                s.Close();

                //关闭响应
                wResp.Close();
            }
            catch (Exception)
            {

            }
            //返回结果
            return strResult;
        }
    }
}
