<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SalaryReport.aspx.cs" Inherits="BrivaNor.Person.Tools.SalaryReport" %>
<%@ Register Src="~/UC/Ctrls/PopDivSelecter.ascx" TagPrefix="uc" TagName="PopDivSelecter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        岗位 <uc:PopDivSelecter ID="DDL_JobTree" runat="server" />
        地区 <uc:PopDivSelecter ID="DDL_City" runat="server" />
        <asp:ImageButton ID="btn_save" runat="server" AlternateText="查看薪酬报告" OnClick="btn_save_Click1" />
        <asp:Panel ID="Panel_Report" runat="server" Visible="false">
        薪酬报告：岗位 <%= _work %> 地区 <%= _adds %>
        <iframe id="salary_chart" src="/ralraTia/FusionDate/showMoney.aspx?work=<%= Server.UrlEncode(_work) %>&amp;adds=<%= Server.UrlEncode(_adds) %>" width="600" height="300"></iframe>
        </asp:Panel>
    </form>
</body>
</html>
