<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SiteMap.aspx.cs" Inherits="BrivaNor.Admin.Admin_SiteMap" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>生成 sitemap.xml</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>每类取最新 <input type="text" id="TextBox1" runat="server" value="100" /> 条
        <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="all">全部</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="siteMap_All" runat="server" Text="生成" OnClick="siteMap_All_Click" /></p>
        <p><a href="../sitemap.xml">sitemap.xml</a></p>
    </form>
</body>
</html>
