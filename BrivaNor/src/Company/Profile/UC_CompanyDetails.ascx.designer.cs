namespace BrivaNor.Company.Profile
{
    public partial class UC_CompanyDetails
    {
        protected global::System.Web.UI.WebControls.TextBox t_CompanyName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;

        public global::BrivaNor.UC.Ctrls.DropDownList DDL_CompanyTypeID;

        public global::BrivaNor.UC.Ctrls.DropDownList DDL_TradeID;

        public global::BrivaNor.UC.Ctrls.PopDivSelecter DDL_CityID;

        protected global::System.Web.UI.WebControls.TextBox t_RegisterMoney;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        public global::BrivaNor.UC.Ctrls.DropDownList DDL_CompanySizeTypeID;

        protected global::System.Web.UI.WebControls.TextBox t_CompanyStartDate;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.CheckBoxList cb_Fuli;

        protected global::System.Web.UI.WebControls.TextBox t_Introduce;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;

        protected global::System.Web.UI.WebControls.ImageButton btn_save;

        protected global::System.Web.UI.WebControls.ImageButton btn_next_step;
    }
}
