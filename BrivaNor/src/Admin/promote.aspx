<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="promote.aspx.cs" Inherits="BrivaNor.Admin.promote" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>推广设置</title>
</head>
<body>
    <form id="form1" runat="server"></form>
    <form id="edit" method="get" action="promote.aspx">
        <input type="hidden" name="action" value="edit" />
        <p>每推广成功一人奖励：<input type="text" name="v" value="<%= promoteVal %>" /> <input type="submit" value="修改" /></p>
    </form>
</body>
</html>
