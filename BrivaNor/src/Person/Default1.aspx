<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Person_Default1.aspx.cs" Inherits="BrivaNor.Person_Default1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <asp:Image ID="Image1" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <asp:Literal ID="lookCount" runat="server" />
        <asp:Literal ID="YPcount" runat="server" />
        <asp:Literal ID="favorite" runat="server" />
        <asp:DataList ID="DataList1" runat="server">
            <ItemTemplate>
                <div class="news"><a href="<%# Eval("AddHTMLUrl") %>"><%# Eval("Title") %></a></div>
            </ItemTemplate>
        </asp:DataList>
    </form>
    <div>
    <%= str_status %>
    <%= s_vip %>
    </div>
</body>
</html>
