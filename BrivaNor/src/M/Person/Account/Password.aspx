<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Password.aspx.cs" Inherits="BrivaNor.M.Person.Account.Password" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="p_step1" runat="server">
    <div>用户名 <asp:Label ID="l_username" runat="server" /></div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div>旧密码 <asp:TextBox ID="t_old_passsword" runat="server" TextMode="Password" /></div>
            <div>新密码 <asp:TextBox ID="t_new_passsword" runat="server" TextMode="Password" /></div>
            <div>确认新密码 <asp:TextBox ID="t_new_passsword2" runat="server" TextMode="Password" /></div>
            <asp:Button ID="btn_change_password" runat="server" Text="修改密码" OnClick="btn_change_password_click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress2" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    </asp:Panel>
</asp:Content>
