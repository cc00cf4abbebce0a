namespace BrivaNor.Company.Register
{
    public partial class Profile
    {
        protected global::BrivaNor.UC.Common.Nav Nav2;
        protected global::BrivaNor.UC.Common.HotPosts HotPosts1;
        protected global::System.Web.UI.WebControls.TextBox t_CompanyName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CompanyTypeID;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_TradeID;
        protected global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_CityID;
        protected global::System.Web.UI.WebControls.TextBox t_RegisterMoney;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::BrivaNor.UC.Ctrls.DropDownList DDL_CompanySizeTypeID;
        protected global::System.Web.UI.WebControls.TextBox t_CompanyStartDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.CheckBoxList cb_Fuli;
        protected global::System.Web.UI.WebControls.TextBox t_Introduce;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.ImageButton btn_next_step;
    }
}
