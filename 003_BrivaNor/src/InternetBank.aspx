<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InternetBank.aspx.cs" Inherits="BrivaNor.InternetBank" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网银在线充值</title>
</head>
<body>
    <form id="form1" runat="server">
        <input id="v_mid" runat="server" type="hidden" />
        <input id="v_key" runat="server" type="hidden" />
        <h2>网银在线充值</h2>
    </form>
</body>
</html>
