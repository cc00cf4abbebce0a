<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddWillJob.aspx.cs" Inherits="BrivaNor.Person.Register.AddWillJob" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>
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
        <uc:Nav ID="Nav2" runat="server" />
        <uc:HotPosts ID="HotPosts1" runat="server" />
        <uc:DropDownList ID="DDL_Jobtype" runat="server" />
        <uc:DropDownList ID="DDL_SalaryTypeID" runat="server" />
        <uc:PopDivSelecter ID="DDL_TradeID" runat="server" />
        <uc:PopDivSelecter ID="DDL_JobID" runat="server" />
        <uc:DropDownList ID="DDL_CompanyTypeID" runat="server" />
        <uc:PopDivSelecter ID="DDL_WorkCityID" runat="server" />
        <asp:RadioButtonList ID="rb_NeedRoom" runat="server" RepeatLayout="Flow"><asp:ListItem Value="1">需要住房</asp:ListItem><asp:ListItem Value="0" Selected="True">不需要住房</asp:ListItem></asp:RadioButtonList>
        <uc:DropDownList ID="DDL_CanGoWorkStatus" runat="server" />
        <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
    </form>
</body>
</html>
