<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Details.aspx.cs" Inherits="BrivaNor.M.Post.Details" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/PersonDH/UC/Job_List_Template.ascx" TagPrefix="uc" TagName="Job_List_Template" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="Repeater_Post_Details" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:TextBox ID="t_GuestBook_Message" runat="server" />
    <asp:Button ID="btn_write_notebook2" runat="server" Text="btn_write_notebook2" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <uc:Job_List_Template ID="Job_List_Template1" runat="server" />
    <div>
    <%= company_name %>
    <%= post_name %>
    <%= pname %>
    <%= Contact %>
    <%= Bztx %>
    </div>
</asp:Content>
