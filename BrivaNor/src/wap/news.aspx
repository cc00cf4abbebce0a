<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="news.aspx.cs" Inherits="BrivaNor.wap.news" %>
<%@ Register Src="~/wap/PageTop.ascx" TagPrefix="uc" TagName="PageTop" %>
<%@ Register Src="~/wap/footer.ascx" TagPrefix="uc" TagName="footer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:PageTop ID="Top" runat="server" />
    <asp:Repeater ID="newsRP" runat="server">
        <ItemTemplate>
            <h2><%# Eval("title") %></h2>
            <p><%# Eval("AddTime", "{0:yyyy-MM-dd}") %></p>
            <div><%# Eval("Content") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <uc:footer ID="footer" runat="server" />
</body>
</html>
