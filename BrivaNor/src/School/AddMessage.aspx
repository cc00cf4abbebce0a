<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddMessage.aspx.cs" Inherits="BrivaNor.School.AddMessage" %>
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
        <asp:TextBox ID="TextBox3" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="*" />
        <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
        <uc:PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= slname %>
    <%= id %>
    </div>
</body>
</html>
