<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jlpp.aspx.cs" Inherits="BrivaNor.CompanyHome.Content.Js.jlpp" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <div>
    <%= _option %>
    </div>
</body>
</html>
