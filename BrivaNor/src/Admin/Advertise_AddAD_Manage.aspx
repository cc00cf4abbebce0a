<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Advertise_AddAD_Manage.aspx.cs" Inherits="BrivaNor.Admin_Advertise_AddAD_Manage" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="myform" runat="server">
        <p><a href="Advertise.aspx?Action=AddAD&amp;ZoneID=<%= Request["ZoneID"] %>">添加广告</a></p><table id="ads">
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <tr><td><asp:CheckBox ID="CheckBox1" runat="server" ToolTip='<%# Eval("id") %>' /></td><td><%# Eval("id") %></td><td><%# Eval("ADName") %></td><td><%# Eval("ADTypeText") %></td><td><%# Eval("ZoneID") %></td><td><%# Eval("Passed") %></td><td><a href="Advertise.aspx?Action=ModifyAD&amp;ADID=<%# Eval("id") %>">修改</a> <a href="Advertise_AddAD_Manage.aspx?Action=SetADPassed&amp;ADID=<%# Eval("id") %>">审核</a> <a href="Advertise_AddAD_Manage.aspx?Action=DelAD&amp;ADID=<%# Eval("id") %>">删除</a></td></tr>
            </ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
        <asp:Label ID="LbRecord" runat="server" />
        <asp:Label ID="CurrentPage" runat="server" />
        <asp:Label ID="TotalPage" runat="server" />
        <asp:Label ID="LbPageRecord" runat="server" />
        <asp:HyperLink ID="Linkhead" runat="server" />
        <asp:HyperLink ID="LinkPrev" runat="server" />
        <asp:HyperLink ID="LinkNext" runat="server" />
        <asp:HyperLink ID="LinkFoot" runat="server" />
    </form>
</body>
</html>
