<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="lishi.aspx.cs" Inherits="BrivaNor.lishi" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
