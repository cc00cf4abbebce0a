<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyRegFrom.aspx.cs" Inherits="ralraTia.CompanyRegFrom" %>
<%@ Register Src="~/daohang.ascx" TagPrefix="uc" TagName="daohang" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>数据中心</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:daohang ID="dh" runat="server" />
        <div class="chart" data-url="FusionDate/CompanyRegFrom.aspx"></div>
        <div><%= _tb %></div>
        <uc:Footer ID="Footer" runat="server" />
    </form>
</body>
</html>
