<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Company.Profile.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" />
    <asp:TextBox ID="t_CompanyName" runat="server" />
    <uc:DropDownList ID="DDL_CompanyTypeID" runat="server" />
    <uc:DropDownList ID="DDL_TradeID" runat="server" />
    <uc:DropDownList ID="DDL_CityID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" />
    <cc1:TextBox_Html5_Number ID="t_RegisterMoney" runat="server" />
    <uc:DropDownList ID="DDL_CompanySizeTypeID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" />
    <cc1:TextBox_Html5_Date ID="t_CompanyStartDate" runat="server" />
    <asp:CheckBoxList ID="cb_Fuli" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" />
    <asp:TextBox ID="t_Introduce" runat="server" />
    <asp:Button ID="btn_save" runat="server" Text="btn_save" OnClick="btn_save_Click" />
</asp:Content>
