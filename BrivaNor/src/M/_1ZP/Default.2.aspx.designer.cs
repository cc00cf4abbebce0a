namespace BrivaNor.M._1ZP
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Panel p_have;

        protected global::System.Web.UI.WebControls.Repeater Companyzp;

        protected global::BrivaNor.BLL.Ctrls.MobilePager Pager1;

        protected global::System.Web.UI.WebControls.Panel p_no;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;

        protected global::System.Web.UI.WebControls.TextBox t_key;

        protected global::System.Web.UI.WebControls.Button btn_search;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;

        protected global::System.Web.UI.WebControls.TextBox zw_text;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Number pCount_text;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;

        protected global::System.Web.UI.WebControls.TextBox yaoqiu_text;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;

        protected global::System.Web.UI.WebControls.TextBox company;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;

        protected global::System.Web.UI.WebControls.TextBox mobile_text;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.TextBox lxr_text;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::System.Web.UI.WebControls.TextBox dizhi_text;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;

        protected global::System.Web.UI.WebControls.TextBox yzm_text;

        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
