/*
 * Tells whether a string is a bare file name. "." and ".." fail, as does any name with a character
 * from Path.GetInvalidFileNameChars, so "logo.png" passes and "a/b.png" fails.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using BrivaNor.BLL.CommonFunction.WebPage;
using BrivaNor.BLL.CommonFunction.Str;


namespace BrivaNor.M.Company.Register
{
    public partial class Default : Class1
    {

        private static bool IsPlainFileName(string name)
        {
            return name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
