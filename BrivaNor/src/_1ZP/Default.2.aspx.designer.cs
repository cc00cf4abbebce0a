namespace BrivaNor._1ZP
{
    public partial class Default
    {
        protected global::BrivaNor.UC.Common.TopBar TopBar1;
        protected global::BrivaNor.UC.Common.Nav Nav;
        protected global::BrivaNor.UC.AD.FastAD FastAD1;
        protected global::System.Web.UI.WebControls.Panel p_have;
        protected global::System.Web.UI.WebControls.Repeater Companyzp;
        protected global::BrivaNor.BLL.Ctrls.Pager Pager1;
        protected global::System.Web.UI.WebControls.Panel p_no;
        protected global::System.Web.UI.WebControls.TextBox zw_text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox pCount_text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox yaoqiu_text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox company;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.TextBox mobile_text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected global::System.Web.UI.WebControls.TextBox lxr_text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::System.Web.UI.WebControls.TextBox dizhi_text;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected global::System.Web.UI.WebControls.TextBox yzm_text;
        protected global::System.Web.UI.WebControls.ImageButton btn_submit;
    }
}
