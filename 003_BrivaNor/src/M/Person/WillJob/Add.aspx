<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BrivaNor.M.Person.WillJob.Add" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:DropDownList ID="DDL_Jobtype" runat="server" />
    <uc:DropDownList ID="DDL_SalaryTypeID" runat="server" />
    <uc:DropDownList ID="DDL_TradeID" runat="server" />
    <uc:DropDownList ID="DDL_JobID" runat="server" />
    <uc:DropDownList ID="DDL_CompanyTypeID" runat="server" />
    <uc:DropDownList ID="DDL_WorkCityID" runat="server" />
    <uc:DropDownList ID="DDL_NeedRoom" runat="server" />
    <uc:DropDownList ID="DDL_CanGoWorkStatus" runat="server" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_add" runat="server" Text="btn_add" OnClick="btn_add_Click" />
</asp:Content>
