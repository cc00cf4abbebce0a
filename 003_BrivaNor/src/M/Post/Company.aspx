<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company.aspx.cs" Inherits="BrivaNor.M.Post.Company" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/PersonDH/UC/Job_List_Template2.ascx" TagPrefix="uc" TagName="Job_List_Template2" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="rp_company_details" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <uc:Job_List_Template2 ID="Job_List_Template1" runat="server" />
    <div>
    <%= Contact %>
    <%= map %>
    <%= company_name %>
    </div>
</asp:Content>
