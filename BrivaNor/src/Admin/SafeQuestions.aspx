<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_SafeQuestions.aspx.cs" Inherits="BrivaNor.Admin_SafeQuestions" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安全问题</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>个人会员安全问题（每行一个）：<asp:TextBox ID="t_person" runat="server" TextMode="MultiLine" Rows="5" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_person" ErrorMessage="请填写个人会员安全问题" /></p>
        <p>企业会员安全问题：<asp:TextBox ID="t_company" runat="server" TextMode="MultiLine" Rows="5" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_company" ErrorMessage="请填写企业会员安全问题" /></p>
        <p>学校会员安全问题：<asp:TextBox ID="t_school" runat="server" TextMode="MultiLine" Rows="5" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_school" ErrorMessage="请填写学校会员安全问题" /></p>
        <asp:Button ID="Button2" runat="server" Text="保存" OnClick="btn_save" />
    </form>
</body>
</html>
