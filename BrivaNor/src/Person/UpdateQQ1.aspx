<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateQQ1.aspx.cs" Inherits="BrivaNor.Person.UpdateQQ1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
</body>
</html>
