<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMS.aspx.cs" Inherits="BrivaNor.Company.Settings.SMS" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Account/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>短信设置</h3>
    <p>剩余短信：<asp:Label ID="l_SMSNum" runat="server" />条，接收手机：<asp:Label ID="l_phone" runat="server" /></p>
    <asp:CheckBoxList ID="CheckBoxList1" runat="server">
        <asp:ListItem Value="s">收到应聘时短信通知我</asp:ListItem>
        <asp:ListItem Value="f">收到留言时短信通知我</asp:ListItem>
    </asp:CheckBoxList>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="保存" OnClick="btn_save_Click1" />
</asp:Content>
