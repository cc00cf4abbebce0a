<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="BrivaNor.M.PersonDH.Search" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList4Search.ascx" TagPrefix="uc" TagName="DropDownList4Search" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <input type="text" id="search_key" /> <a href="#" onclick="location='/m/persondh/latest.aspx?key='+encodeURIComponent(document.getElementById('search_key').value);return false;">搜索</a>
    <uc:DropDownList4Search ID="DDL_JobTree" runat="server" />
    <uc:DropDownList4Search ID="DDL_City" runat="server" />
    <uc:DropDownList4Search ID="DDL_JobType" runat="server" />
    <uc:DropDownList4Search ID="DDL_PublishDate" runat="server" />
    <uc:DropDownList4Search ID="DDL_TradeTree" runat="server" />
    <uc:DropDownList4Search ID="DDL_Salary" runat="server" />
    <uc:DropDownList4Search ID="DDL_Edu" runat="server" />
</asp:Content>
