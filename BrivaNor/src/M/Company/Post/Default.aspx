<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Company.Post.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/Company/Post/UC_PostList.ascx" TagPrefix="uc" TagName="UC_PostList" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div><a href="/m/company/post/add.aspx">发布职位</a> <a href="/m/company/post/publishing.aspx">招聘中</a> <a href="/m/company/post/stop.aspx">已暂停</a>
        <a href="/m/company/post/urgentjob.aspx">紧急</a> <a href="/m/company/post/heightjob.aspx">高薪</a> <a href="/m/company/post/hotjob.aspx">热门</a></div>
    <uc:UC_PostList ID="UC_PostList1" runat="server" />
</asp:Content>
