namespace BrivaNor.Admin
{
    public partial class serverVariables
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label servername;
        protected global::System.Web.UI.WebControls.Label serverip;
        protected global::System.Web.UI.WebControls.Label serversoft;
        protected global::System.Web.UI.WebControls.Label serverhttps;
        protected global::System.Web.UI.WebControls.Label serverout;
        protected global::System.Web.UI.WebControls.Label serverms;
        protected global::System.Web.UI.WebControls.Label server_name;
        protected global::System.Web.UI.WebControls.Label servernet;
        protected global::System.Web.UI.WebControls.Label serverport;
        protected global::System.Web.UI.WebControls.Label servertime;
        protected global::System.Web.UI.WebControls.Label servernpath;
        protected global::System.Web.UI.WebControls.Label serverppath;
        protected global::System.Web.UI.WebControls.Label cip;
        protected global::System.Web.UI.WebControls.Label ie;
        protected global::System.Web.UI.WebControls.Label javas;
        protected global::System.Web.UI.WebControls.Label javaa;
        protected global::System.Web.UI.WebControls.Label cl;
        protected global::System.Web.UI.WebControls.Label ms;
        protected global::System.Web.UI.WebControls.Label vi;
        protected global::System.Web.UI.WebControls.Label vbs;
        protected global::System.Web.UI.WebControls.Label cookies;
        protected global::System.Web.UI.WebControls.Label frames;
        protected global::System.Web.UI.WebControls.Label runtime;
        protected global::System.Web.UI.WebControls.Button Bate_5kw;
        protected global::System.Web.UI.WebControls.Label l5000;
    }
}
