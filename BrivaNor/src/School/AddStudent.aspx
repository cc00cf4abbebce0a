<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddStudent.aspx.cs" Inherits="BrivaNor.School.AddStudent" %>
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
        <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="birthday" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="birthday" ErrorMessage="*" />
        <asp:TextBox ID="bytime" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="bytime" ErrorMessage="*" />
        <asp:TextBox ID="TextBox3" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="*" />
        <asp:TextBox ID="TextBox4" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="*" />
        <asp:TextBox ID="xlText" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="xlText" ErrorMessage="*" />
        <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">面议</asp:ListItem><asp:ListItem Value="1000">1000</asp:ListItem><asp:ListItem Value="2000">2000</asp:ListItem><asp:ListItem Value="3000">3000</asp:ListItem><asp:ListItem Value="5000">5000</asp:ListItem></asp:DropDownList>
        <input type="text" name="workadd" /> <input type="text" name="position" />
        <asp:TextBox ID="zycjText" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="zycjText" ErrorMessage="*" />
        <asp:TextBox ID="sxqkText" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="sxqkText" ErrorMessage="*" />
        <asp:TextBox ID="zsText" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="zsText" ErrorMessage="*" />
        <asp:TextBox ID="xypyText" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="xypyText" ErrorMessage="*" />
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
    <%= slname %>
    </div>
</body>
</html>
