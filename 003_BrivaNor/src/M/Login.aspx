<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="BrivaNor.M.Login" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:RadioButtonList ID="rb_user_type" runat="server" />
    <asp:TextBox ID="t_Username" runat="server" />
    <asp:TextBox ID="t_Pwd" runat="server" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_login" runat="server" Text="btn_login" OnClick="btn_login_click" />
    <asp:HiddenField ID="rurl" runat="server" />
</asp:Content>
