<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BindByWeixin.aspx.cs" Inherits="BrivaNor.M.Person.Register.BindByWeixin" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div>用户名 <asp:TextBox ID="t_Username" runat="server" /></div>
            <div>密码 <asp:TextBox ID="t_Pwd" runat="server" TextMode="Password" /></div>
            <asp:Button ID="btn_login" runat="server" Text="绑定微信并登录" OnClick="btn_login_click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
