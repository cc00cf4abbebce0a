<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChinaBank.aspx.cs" Inherits="BrivaNor.Admin.ChinaBank" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="ChinaBank_Panel" runat="server">
            支付宝帐号：<asp:TextBox ID="zfbID" runat="server" /><br />
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">即时到账</asp:ListItem><asp:ListItem Value="2">担保交易</asp:ListItem><asp:ListItem Value="3">双功能</asp:ListItem></asp:RadioButtonList>
            合作者身份：<asp:TextBox ID="BankSH2" runat="server" /><br />
            安全校验码：<asp:TextBox ID="BankMS2" runat="server" /><br />
            微信APPID：<asp:TextBox ID="APPID" runat="server" /><br />
            商户号：<asp:TextBox ID="mchID" runat="server" /><br />
            Key：<asp:TextBox ID="wxKey" runat="server" /><br />
            AppSecret：<asp:TextBox ID="AppSecret" runat="server" /><br />
            <asp:CheckBox ID="zfb_Check" runat="server" Text="启用支付宝" />
            <asp:Button ID="ChinaBank_Button" runat="server" Text="保存" OnClick="ChinaBank_Button_Click" />
        </asp:Panel>
    </form>
</body>
</html>
