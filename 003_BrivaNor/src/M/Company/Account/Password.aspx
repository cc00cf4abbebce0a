<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Password.aspx.cs" Inherits="BrivaNor.M.Company.Account.Password" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="p_step1" runat="server">
    </asp:Panel>
    <asp:Label ID="l_username" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:TextBox ID="t_old_passsword" runat="server" />
    <asp:TextBox ID="t_new_passsword" runat="server" />
    <asp:TextBox ID="t_new_passsword2" runat="server" />
    <asp:UpdateProgress ID="UpdateProgress2" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_change_password" runat="server" Text="btn_change_password" OnClick="btn_change_password_click" />
</asp:Content>
