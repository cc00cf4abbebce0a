<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="showzw.aspx.cs" Inherits="BrivaNor.Admin.showzw" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
    <div>
    <%= id %>
    </div>
</body>
</html>
