<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Details.aspx.cs" Inherits="BrivaNor.M.Jobfair.Details" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="TopImage" runat="server" />
    <h1><asp:Label ID="l_Title" runat="server" /></h1>
    <div><asp:Label ID="l_introduce" runat="server" /></div>
    <div><asp:HyperLink ID="link_download" runat="server" Text="下载邀请函" /> <asp:HyperLink ID="link_map" runat="server" Text="展位图" />
        <asp:HyperLink ID="link_company" runat="server" Text="参会企业" /></div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>报名参加 <asp:Label ID="l_Title2" runat="server" /></h2>
            <div>企业名称 <asp:TextBox ID="t_CompanyName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="t_CompanyName" ErrorMessage="请填写企业名称" Display="Dynamic" /></div>
            <div>联系人 <asp:TextBox ID="t_ContactPerson" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_ContactPerson" ErrorMessage="请填写联系人" Display="Dynamic" /></div>
            <div>联系电话 <asp:TextBox ID="t_Contact" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="t_Contact" ErrorMessage="请填写联系电话" Display="Dynamic" /></div>
            <div>招聘职位 <asp:TextBox ID="t_PostName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="t_PostName" ErrorMessage="请填写招聘职位" Display="Dynamic" /></div>
            <asp:Button ID="btn_save" runat="server" Text="报名" OnClick="btn_save_click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
