namespace BrivaNor.M.Company.Profile
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
        protected global::System.Web.UI.WebControls.TextBox t_CompanyName;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_CompanyTypeID;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_TradeID;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_CityID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Number t_RegisterMoney;
        protected global::BrivaNor.M.UC.Ctrls.DropDownList DDL_CompanySizeTypeID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::BrivaNor.BLL.Ctrls.TextBox_Html5_Date t_CompanyStartDate;
        protected global::System.Web.UI.WebControls.CheckBoxList cb_Fuli;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox t_Introduce;
        protected global::System.Web.UI.WebControls.Button btn_save;
    }
}
