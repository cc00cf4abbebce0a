/*
 * Fetches a URL with a GET request and returns the response body as text. It returns an empty
 * string when the status is 404 or 400, or when any exception is thrown.
 */
using System;
using System.IO;
using System.Net;
using System.Web;

namespace BrivaNor.M.WeiXin.BLL
{
    public class WebGet
    {
        public static string GetWebContent(string url)
        {
            string result = "";
            // Any failure is caught here and leaves result empty, including the WebException that
            // GetResponse raises for error statuses.
            try
            {
                HttpContext current = HttpContext.Current;
                WebRequest wr = WebRequest.Create(url);
                // The process's default credentials are sent with the request.
                wr.Credentials = CredentialCache.DefaultCredentials;
                using (HttpWebResponse response = (HttpWebResponse)wr.GetResponse())
                {
                    //如果要返回的页面是302，重定向后的是404，这请返回HttpStatusCode.Redirect。  
                    if (response.StatusCode != HttpStatusCode.NotFound && response.StatusCode != HttpStatusCode.BadRequest)
                    {

                        Stream ss = response.GetResponseStream();

                        using (StreamReader sr = new StreamReader(ss))
                        {
                            result = sr.ReadToEnd();

                            sr.Close();
                            ss.Close();
                        }
                    }
                    response.Close();
                }

            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
