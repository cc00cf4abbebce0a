<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GroupWindow.aspx.cs" Inherits="BrivaNor.lietou_Person.GroupWindow" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="colleagues" runat="server">
        <ItemTemplate><label class="item"><input type="checkbox" name="arr" value="<%# Eval("id") %>" /><%# Eval("UserName") %></label> </ItemTemplate>
    </asp:Repeater>
    </form>
    <form method="post" action="GroupWindow.aspx?action=zf">
        <input type="text" name="arr" /> <input type="text" name="WillJobID" value="WillJobID=<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["WillJobID"] ?? "") %>" />
        <input type="submit" value="转发" />
    </form>
</body>
</html>
