<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JobFair_AddCompany.aspx.cs" Inherits="BrivaNor.Admin.JobFair_AddCompany" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        展位号：<asp:TextBox ID="TextBox1" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="*" />
        招聘会：<asp:DropDownList ID="DropDownList1" runat="server" DataTextField="title" DataValueField="id" />
        企业名称：<asp:TextBox ID="TextBox4" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox4" ErrorMessage="*" />
        联系人：<asp:TextBox ID="TextBox6" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox6" ErrorMessage="*" />
        手机：<asp:TextBox ID="TextBox7" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox7" ErrorMessage="*" />
        招聘职位：<asp:TextBox ID="TextBox2" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox2" ErrorMessage="*" />
        <label><input id="Checkbox1" runat="server" type="checkbox" />已安排展位</label>
        <asp:Button ID="LookCode_Button" runat="server" Text="保存" OnClick="LookCode_Button_Click" />
    </form>
</body>
</html>
