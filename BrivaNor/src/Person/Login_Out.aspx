<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Person_Login_Out.aspx.cs" Inherits="BrivaNor.Person_Login_Out" %>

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
