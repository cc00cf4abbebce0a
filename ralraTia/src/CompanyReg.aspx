<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyReg.aspx.cs" Inherits="ralraTia.CompanyReg" %>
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
        <p>起始时间 <input type="text" name="STime" /> 结束时间 <input type="text" name="ETime" />
        <asp:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" /></p>
        <p>最近 <%= times %> 天，本月第 <%= ThisMonth %> 天</p>
        <div class="chart" data-url="FusionDate/CompanyReg.aspx?s=a&amp;t=<%= times %>"></div>
        <div><%= _tb %></div>
        <uc:Footer ID="Footer" runat="server" />
    </form>
</body>
</html>
