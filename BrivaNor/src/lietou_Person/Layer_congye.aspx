<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Layer_congye.aspx.cs" Inherits="BrivaNor.lietou_Person.Layer_congye" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p><%= model.UserName %> <%= model.address %> <%= model.workingTime %> <%= model.TradeText %> <%= model.JobText %> <%= model.congyeSureText %></p>
    </form>
</body>
</html>
