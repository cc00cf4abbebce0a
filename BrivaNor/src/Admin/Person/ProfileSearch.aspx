<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProfileSearch.aspx.cs" Inherits="BrivaNor.Admin.Person.ProfileSearch" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="list">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("id") %></td><td><%# Eval("pname") %></td><td><%# Server.HtmlEncode(Eval("realname").ToString()) %></td><td><%# Eval("EducationTypeName") %></td><td><a href="Profile.aspx?Action=EditMessage&amp;id=<%# Eval("id") %>">资料</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <div id="paging" runat="server"></div>
    </form>
</body>
</html>
