<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="newsList.aspx.cs" Inherits="BrivaNor.wap.newsList" %>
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
    <asp:DataList ID="newsDH" runat="server" RepeatDirection="Horizontal">
        <ItemTemplate>
            <a href="newsList.aspx?Action=c&amp;id=<%# Eval("id") %>"><%# Eval("Article_Class_Name") %></a>
        </ItemTemplate>
    </asp:DataList>
    <asp:Repeater ID="newsListRP" runat="server">
        <ItemTemplate>
            <p><a href="news.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></p>
        </ItemTemplate>
    </asp:Repeater>
    <div id="paging" runat="server"></div>
    <uc:footer ID="footer" runat="server" />
</body>
</html>
