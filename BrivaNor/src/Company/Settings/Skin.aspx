<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Skin.aspx.cs" Inherits="BrivaNor.Company.Settings.Skin" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Account/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>企业主页风格</h3>
    <p>当前皮肤：<asp:Label ID="Label_Current_Skin_Name" runat="server" /></p>
    <asp:Image ID="Image_Template" runat="server" AlternateText="当前皮肤" />
    <asp:Panel ID="Panel_CanSetSkin" runat="server">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <div><img src="<%# Eval("TemplateFloder") %>/cover.jpg" alt="<%# Eval("Title") %>" /> <%# Eval("Title") %>
                    <a href="skin.aspx?setskin=<%# Eval("SkinID") %>">使用此皮肤</a></div>
            </ItemTemplate>
        </asp:Repeater>
    </asp:Panel>
    <asp:Panel ID="Panel_CanNotSetSkin" runat="server">知企招聘企业才能更换企业主页皮肤。</asp:Panel>
</asp:Content>
