<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GuestBookShow.cs" Inherits="BrivaNor.Person.GuestBookShow" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <input id="TextBox1" runat="server" type="text" />
        <asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
