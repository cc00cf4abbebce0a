<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ADorMoney.aspx.cs" Inherits="BrivaNor.About.ADorMoney" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <div>
    <%= Content %>
    </div>
</body>
</html>
