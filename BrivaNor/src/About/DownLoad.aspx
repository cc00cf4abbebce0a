<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../About_DownLoad.cs" Inherits="BrivaNor.About_DownLoad" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
