<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Email.aspx.cs" Inherits="BrivaNor.Admin.Admin_Email" ValidateRequest="false" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="Email_Company" Selected="True">企业</asp:ListItem><asp:ListItem Value="Email_Person">个人</asp:ListItem><asp:ListItem Value="Email_Admin">管理员</asp:ListItem></asp:RadioButtonList>
        <asp:TextBox ID="All_SendText" runat="server" />
        <textarea id="FreeTextBox1" runat="server"></textarea>
        <asp:Button ID="Button1" runat="server" Text="群发" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="群发(无分隔)" OnClick="Button2_Click" />
        未更新天数：<asp:TextBox ID="select_time" runat="server" />
        <asp:Button ID="recover_outtime" runat="server" Text="查找过期企业" OnClick="recover_outtime_Click1" />
        收件人：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" />
        <asp:TextBox ID="Single_SendText" runat="server" />
        <textarea id="FreeTextBox2" runat="server"></textarea>
        <asp:Button ID="Single_Button2" runat="server" Text="发送" OnClick="Single_Button2_Click" />
        <asp:TextBox ID="SMTP_IP" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="SMTP_IP" ErrorMessage="*" />
        <asp:TextBox ID="SMTP_POST" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="SMTP_POST" ErrorMessage="*" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="SMTP_POST" ValidationExpression="\d+" ErrorMessage="*" />
        <asp:TextBox ID="Send_User" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="Send_User" ErrorMessage="*" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="Send_User" ErrorMessage="*" />
        <asp:TextBox ID="Send_Pwd" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="Send_Pwd" ErrorMessage="*" />
        <asp:RadioButtonList ID="CheckBoxList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">不使用SSL</asp:ListItem><asp:ListItem Value="1">SSL</asp:ListItem></asp:RadioButtonList>
        <asp:Button ID="Email_Setting" runat="server" Text="保存设置" OnClick="Email_Setting_Click" />
        <asp:TextBox ID="regtoCompany" runat="server" TextMode="MultiLine" />
        <asp:TextBox ID="regtoPerson" runat="server" TextMode="MultiLine" />
        <asp:TextBox ID="ptoc" runat="server" TextMode="MultiLine" />
        <asp:TextBox ID="ctop" runat="server" TextMode="MultiLine" />
        <asp:Button ID="emailtext" runat="server" Text="保存模板" OnClick="emailtext_Click" />
    </form>
</body>
</html>
