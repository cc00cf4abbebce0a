<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Skin.cs" Inherits="BrivaNor.Company.Skin" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:Label ID="Label_Current_Skin_Name" runat="server" />
        <asp:Panel ID="Panel_CanSetSkin" runat="server">
        </asp:Panel>
        <table><tr><th>皮肤</th><th>操作</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><img src="<%# Eval("TemplateFloder") %>/cover.jpg" alt="<%# Eval("Title") %>" /> <%# Eval("Title") %></td><td><a href="Skin.aspx?setskin=<%# Eval("SkinID") %>">使用此皮肤</a></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Panel ID="Panel_CanNotSetSkin" runat="server">
        </asp:Panel>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
