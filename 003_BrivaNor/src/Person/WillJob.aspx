<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../WillJob.aspx.cs" Inherits="BrivaNor.Person_WillJob" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Person/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server" />
        <asp:DropDownList ID="DropDownList4" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
        <asp:Label ID="Label1" runat="server" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= Jobtext %>
    <%= Fromtext %>
    </div>
</body>
</html>
