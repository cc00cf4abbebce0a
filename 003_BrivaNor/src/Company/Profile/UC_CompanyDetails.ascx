<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_CompanyDetails.ascx.cs" Inherits="BrivaNor.Company.Profile.UC_CompanyDetails" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>

<asp:TextBox ID="t_CompanyName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" />
<uc:DropDownList ID="DDL_CompanyTypeID" runat="server" />
<uc:DropDownList ID="DDL_TradeID" runat="server" />
<uc:PopDivSelecter ID="DDL_CityID" runat="server" />
<asp:TextBox ID="t_RegisterMoney" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
<uc:DropDownList ID="DDL_CompanySizeTypeID" runat="server" />
<asp:TextBox ID="t_CompanyStartDate" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
<asp:CheckBoxList ID="cb_Fuli" runat="server" />
<asp:TextBox ID="t_Introduce" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
<asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
<asp:ImageButton ID="btn_next_step" runat="server" />
<div>
<%= AlertType %>
<%= CompanyPname %>
<%= FinishedGoURL %>
</div>
