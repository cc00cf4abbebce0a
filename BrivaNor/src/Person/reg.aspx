<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../reg.aspx.cs" Inherits="BrivaNor.Person_reg" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" />
        <a href="reg_Basemeans.aspx">填写个人基本资料</a>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
