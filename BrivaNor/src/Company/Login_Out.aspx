<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_Login_Out.aspx.cs" Inherits="BrivaNor.Company_Login_Out" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安全退出</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
