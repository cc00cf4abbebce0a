<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_reg.aspx.cs" Inherits="BrivaNor.Company_reg" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>企业注册协议</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        <h2>企业注册协议</h2>
        <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="15" Columns="80" ReadOnly="true" />
        <p><a href="reg1.aspx">同意协议，开始注册</a></p>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
