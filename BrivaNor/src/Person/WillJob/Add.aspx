<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BrivaNor.Person.WillJob.Add" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:DropDownList ID="DDL_Jobtype" runat="server" />
    <uc:DropDownList ID="DDL_SalaryTypeID" runat="server" />
    <uc:PopDivSelecter ID="DDL_TradeID" runat="server" />
    <uc:PopDivSelecter ID="DDL_JobID" runat="server" />
    <uc:DropDownList ID="DDL_CompanyTypeID" runat="server" />
    <uc:PopDivSelecter ID="DDL_WorkCityID" runat="server" />
    <asp:RadioButtonList ID="rb_NeedRoom" runat="server" RepeatLayout="Flow"><asp:ListItem Value="1">需要住房</asp:ListItem><asp:ListItem Value="0" Selected="True">不需要住房</asp:ListItem></asp:RadioButtonList>
    <uc:DropDownList ID="DDL_CanGoWorkStatus" runat="server" />
    <asp:ImageButton ID="btn_add" runat="server" OnClick="btn_add_Click" />
</asp:Content>
