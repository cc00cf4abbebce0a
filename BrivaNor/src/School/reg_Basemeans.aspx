<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reg_Basemeans.aspx.cs" Inherits="BrivaNor.School.reg_Basemeans" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="PageTop2" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="PageFooter" %>
<%@ Register Src="~/School/left_DH.ascx" TagPrefix="uc" TagName="left_DH" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PageTop2 ID="PageTop2" runat="server" />
        <uc:left_DH ID="Left_dh" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="*" />
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>综合类</asp:ListItem><asp:ListItem>理工类</asp:ListItem><asp:ListItem>师范类</asp:ListItem><asp:ListItem>职业技术类</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem>1000人以下</asp:ListItem><asp:ListItem>1000-5000人</asp:ListItem><asp:ListItem>5000-10000人</asp:ListItem><asp:ListItem>10000人以上</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="*" />
        <input id="workadd" runat="server" type="hidden" />
        <asp:TextBox ID="TextBox3" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="*" />
        <asp:TextBox ID="TextBox4" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="*" />
        <asp:TextBox ID="TextBox5" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" ErrorMessage="*" />
        <asp:TextBox ID="TextBox6" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox6" ErrorMessage="*" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox6" ErrorMessage="*" />
        <asp:TextBox ID="TextBox7" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox7" ErrorMessage="*" />
        <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
        <uc:PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= slnameCookie %>
    </div>
</body>
</html>
