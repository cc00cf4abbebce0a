<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.cs" Inherits="BrivaNor.WebForm1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>数据库日志</title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="divserver" runat="server"></div>
    </form>
</body>
</html>
