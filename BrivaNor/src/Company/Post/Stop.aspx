<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Stop.aspx.cs" Inherits="BrivaNor.Company.Post.Stop" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Src="~/Company/Post/UC_PostList.ascx" TagPrefix="uc" TagName="UC_PostList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>暂停的职位</h3> <a href="/company/post/add.aspx">发布新职位</a> <a href="/company/post/publishing.aspx">发布中</a> <a href="/company/post/stop.aspx">已暂停</a>
    <uc:UC_PostList ID="UC_PostList1" runat="server" />
</asp:Content>
