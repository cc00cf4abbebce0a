<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Map.aspx.cs" Inherits="BrivaNor.Company.Profile.Map" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>电子地图标注</h3>
    <p>当前位置：<%= mapkey %></p>
    <p>地图坐标（经度,纬度）：<input id="mapkey_Text" runat="server" type="text" /></p>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="保存" OnClick="btn_save_Click1" />
</asp:Content>
