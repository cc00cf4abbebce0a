<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InternetBank.aspx.cs" Inherits="BrivaNor.InternetBank" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网银在线充值</title>
</head>
<body>
    <h2>网银在线充值</h2>
    <input id="v_key" runat="server" type="hidden" />
    <%-- The order goes to the online bank (setting InternetBankUrl); the bank answers to InterBank/ReceiveSe.aspx. --%>
    <form id="form1" method="post" action="<%= Application["InternetBankUrl"] %>">
        <input id="v_mid" runat="server" type="hidden" />
        <input name="v_oid" type="hidden" value="<%= DateTime.Now.ToString("yyyyMMdd") + "-" + v_mid.Value + "-" + DateTime.Now.ToString("HHmmss") %>" />
        <input name="v_moneytype" type="hidden" value="CNY" />
        <input name="v_url" type="hidden" value="<%= Application["PageUrl"] %>/InterBank/ReceiveSe.aspx" />
        <p>充值金额：<input name="v_amount" type="text" value="100.00" /> 元（1 元充 1 点）</p>
        <p><input type="submit" value="去网银支付" /></p>
    </form>
</body>
</html>
