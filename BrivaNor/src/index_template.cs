/*
 * Admin endpoint that records which index-page template CSS is active. A "changeTmp" request
 * passes a relative path in "id". The path must resolve inside html/indexTemplate. If it does,
 * "/html/indexTemplate/" plus the path overwrites tmpCssPath.txt and the page answers "0". A
 * rejected path ends the response with an empty body.
 */
using System;
using System.Web;
using System.IO;

namespace BrivaNor
{
    public partial class index_template : Class1
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin();
            if (CA.q("action") == "changeTmp")
            {
                string path = CA.q("id");
                if (!IsInTemplateFolder(path))
                {
                    Response.End();
                    return;
                }

                // The false argument opens the file for overwrite, so only the latest choice is
                // kept. The raw id is written, not the resolved path.
                StreamWriter txt = new StreamWriter(Server.MapPath("../html/indexTemplate/tmpCssPath.txt"), false);
                txt.Write("/html/indexTemplate/" + path);
                txt.Flush();
                txt.Close();
                Response.Write("0");
                Response.End();
            }
        }
        private bool IsInTemplateFolder(string path)
        {
            path = path ?? "";
            // Characters that are not allowed in a path are rejected before any path call could
            // throw.
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }
            try
            {
                string baseDir = Path.GetFullPath(Server.MapPath("../html/indexTemplate/"));
                // The trailing separator keeps a sibling folder such as "indexTemplate2" from
                // passing the prefix test.
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDir += Path.DirectorySeparatorChar;
                }
                // GetFullPath resolves "..", and Combine keeps only the second part when it is
                // absolute. Example: "blue/a.css" stays inside the folder; "../a.css" resolves
                // outside it and is rejected. An empty id resolves to the folder itself and
                // passes.
                string full = Path.GetFullPath(Path.Combine(baseDir, path));
                return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any exception while resolving counts as outside the folder.
                return false;
            }
        }
        private BrivaNor.Code.Admin CA = new BrivaNor.Code.Admin();
    }
}
