<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company.aspx.cs" Inherits="BrivaNor.M.Post.Company" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/PersonDH/UC/Job_List_Template2.ascx" TagPrefix="uc" TagName="Job_List_Template2" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h1><%= HttpUtility.HtmlEncode(company_name) %></h1>
    <asp:Repeater ID="rp_company_details" runat="server">
        <ItemTemplate>
            <div><%# Eval("TradeName") %> <%# Eval("CompanyTypeName") %> <%# Eval("CompanySizeTypeName") %> <%# Eval("qyfrom") %></div>
            <div><%# Eval("qyjj") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <div><%= Contact %></div>
    <div><%= map %></div>
    <h2>招聘职位</h2>
    <uc:Job_List_Template2 ID="Job_List_Template1" runat="server" />
</asp:Content>
