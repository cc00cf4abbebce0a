<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ReceiveSe.aspx.cs" Inherits="BrivaNor.InterBank.ReceiveSe" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
    <div>
    <%= v_oid %>
    <%= v_pstatus %>
    <%= v_pstring %>
    <%= v_pmode %>
    <%= v_amount %>
    <%= v_moneytype %>
    <%= remark1 %>
    <%= remark2 %>
    <%= v_md5str %>
    <%= status_msg %>
    <%= str %>
    </div>
</body>
</html>
