<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="BrivaNor.M.Login" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:RadioButtonList ID="rb_user_type" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="个人" Selected="True">个人</asp:ListItem>
                <asp:ListItem Value="企业">企业</asp:ListItem>
            </asp:RadioButtonList>
            <div>用户名 <asp:TextBox ID="t_Username" runat="server" /></div>
            <div>密码 <asp:TextBox ID="t_Pwd" runat="server" TextMode="Password" /></div>
            <asp:Button ID="btn_login" runat="server" Text="登录" OnClick="btn_login_click" />
            <asp:HiddenField ID="rurl" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <div><a href="/m/person/register/default.aspx">个人注册</a> <a href="/m/company/register/default.aspx">企业注册</a> <a href="/m/weixin/gosignin.aspx">微信登录</a></div>
</asp:Content>
