<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditPwd.aspx.cs" Inherits="BrivaNor.School.EditPwd" %>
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
        <asp:TextBox ID="oldPwd" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="oldPwd" ErrorMessage="*" />
        <asp:TextBox ID="newPwd" runat="server" />
        <asp:TextBox ID="newPwd2" runat="server" />
        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="newPwd2" ControlToCompare="newPwd" ErrorMessage="*" />
        <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
        <asp:Label ID="Label1" runat="server" />
        <uc:PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= slCookName %>
    </div>
</body>
</html>
