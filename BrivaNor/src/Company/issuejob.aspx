<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_issuejob.aspx.cs" Inherits="BrivaNor.Company_issuejob" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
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
        <asp:DropDownList ID="bumen_DDL" runat="server" />
        <asp:RadioButtonList ID="RadioButtonList1" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:RadioButtonList ID="RadioButtonList2" runat="server" />
        <asp:TextBox ID="TextBox2" runat="server" />
        <asp:TextBox ID="TextBox3" runat="server" />
        <asp:TextBox ID="TextBox4" runat="server" />
        <asp:DropDownList ID="DropDownList2" runat="server" />
        <asp:DropDownList ID="DropDownList3" runat="server" />
        <asp:DropDownList ID="DropDownList4" runat="server" />
        <asp:RadioButtonList ID="RadioButtonList3" runat="server" />
        <asp:DropDownList ID="DropDownList5" runat="server" />
        <asp:TextBox ID="TextBox5" runat="server" />
        <asp:DropDownList ID="DropDownList7" runat="server" />
        <asp:TextBox ID="TextBox6" runat="server" />
        <asp:TextBox ID="TextBox7" runat="server" />
        <asp:TextBox ID="TextBox8" runat="server" />
        <asp:TextBox ID="TextBox9" runat="server" />
        <asp:TextBox ID="TextBox10" runat="server" />
        <asp:TextBox ID="TextBox11" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="提 交" OnClick="Button1_Click" />
        <asp:Label ID="Label1" runat="server" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= Jobtext %>
    <%= Fromtext %>
    </div>
</body>
</html>
