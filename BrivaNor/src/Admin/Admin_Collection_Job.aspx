<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Collection_Job.aspx.cs" Inherits="BrivaNor.Admin.Admin_Collection_Job" ValidateRequest="false" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="PageName" runat="server" />
        <asp:DropDownList ID="coll_ddl" runat="server" />
        <asp:DropDownList ID="coll_from" runat="server" />
        <asp:DropDownList ID="Trade_ddl" runat="server" />
        <asp:TextBox ID="PageUrlAll" runat="server" />
        <asp:RadioButtonList ID="Coding" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">utf-8</asp:ListItem><asp:ListItem>gb2312</asp:ListItem><asp:ListItem>gbk</asp:ListItem></asp:RadioButtonList>
        <asp:TextBox ID="TitleStart" runat="server" />
        <asp:TextBox ID="TitleEnd" runat="server" />
        <asp:TextBox ID="guolv" runat="server" />
        <asp:TextBox ID="ContentS" runat="server" />
        <asp:TextBox ID="ContentE" runat="server" />
        <asp:TextBox ID="TradeS" runat="server" />
        <asp:TextBox ID="TradeE" runat="server" />
        <asp:TextBox ID="logoS" runat="server" />
        <asp:TextBox ID="logoE" runat="server" />
        <asp:TextBox ID="zeListHost" runat="server" />
        <asp:TextBox ID="zwListS" runat="server" />
        <asp:TextBox ID="zwListE" runat="server" />
        <asp:TextBox ID="lxrS" runat="server" />
        <asp:TextBox ID="lxrE" runat="server" />
        <asp:TextBox ID="sjS" runat="server" />
        <asp:TextBox ID="sjE" runat="server" />
        <asp:TextBox ID="emailS" runat="server" />
        <asp:TextBox ID="emailE" runat="server" />
        <asp:TextBox ID="dizhiS" runat="server" />
        <asp:TextBox ID="dizhiE" runat="server" />
        <asp:TextBox ID="gzS" runat="server" />
        <asp:TextBox ID="gzE" runat="server" />
        <asp:TextBox ID="fromS" runat="server" />
        <asp:TextBox ID="fromE" runat="server" />
        <asp:TextBox ID="gzrsS" runat="server" />
        <asp:TextBox ID="gzrsE" runat="server" />
        <asp:TextBox ID="sexS" runat="server" />
        <asp:TextBox ID="sexE" runat="server" />
        <asp:TextBox ID="zyS" runat="server" />
        <asp:TextBox ID="zyE" runat="server" />
        <asp:TextBox ID="xlS" runat="server" />
        <asp:TextBox ID="xlE" runat="server" />
        <asp:TextBox ID="gzyearS" runat="server" />
        <asp:TextBox ID="gzyearE" runat="server" />
        <asp:TextBox ID="moneyS" runat="server" />
        <asp:TextBox ID="moneyE" runat="server" />
        <asp:TextBox ID="zwS" runat="server" />
        <asp:TextBox ID="zwE" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
    </form>
    <div>
    <%= session %>
    </div>
</body>
</html>
