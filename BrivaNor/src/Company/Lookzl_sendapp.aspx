<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Lookzl_sendapp.aspx.cs" Inherits="BrivaNor.Company_Lookzl_sendapp" %>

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
