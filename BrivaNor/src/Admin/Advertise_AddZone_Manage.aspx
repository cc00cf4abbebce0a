<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../AddZone_Manage.aspx.cs" Inherits="BrivaNor.Admin_Advertise_AddZone_Manage" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="myform" runat="server">
        <asp:Panel ID="ManageZone" runat="server">
            <p><a href="Advertise_AddZone.aspx">添加版位</a></p><table id="zones">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><asp:CheckBox ID="CheckBox1" runat="server" ToolTip='<%# Eval("id") %>' /></td><td><%# Eval("id") %></td><td><%# Eval("ZoneName") %></td><td><%# Eval("ZoneTypeText") %></td><td><%# Eval("ZoneWidth") %>x<%# Eval("ZoneHeight") %></td><td><%# Eval("ZoneAction") %></td><td><a href="Advertise_AddAD_Manage.aspx?ZoneID=<%# Eval("id") %>">广告</a> <a href="Advertise_AddZone.aspx?Action=ModifyZone&amp;ZoneID=<%# Eval("id") %>">修改</a> <a href="Advertise_AddZone_Manage.aspx?Action=SetZoneActive&amp;ZoneID=<%# Eval("id") %>">启用/禁用</a> <a href="Advertise_AddZone_Manage.aspx?Action=CreateJSZone&amp;ZoneID=<%# Eval("id") %>">生成JS</a> <a href="Advertise_AddZone_Manage.aspx?Action=ZoneJSCode&amp;ZoneID=<%# Eval("id") %>">调用代码</a> <a href="Advertise_PreviewZone.aspx?ZoneID=<%# Eval("id") %>">预览</a> <a href="Advertise_AddZone_Manage.aspx?Action=ClearZone&amp;ZoneID=<%# Eval("id") %>">清空</a> <a href="Advertise_AddZone_Manage.aspx?Action=DelZone&amp;ZoneID=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="Button1" runat="server" Text="删除选中" OnClick="Button1_Click" />
            <asp:Label ID="LbRecord" runat="server" />
            <asp:Label ID="CurrentPage" runat="server" />
            <asp:Label ID="TotalPage" runat="server" />
            <asp:Label ID="LbPageRecord" runat="server" />
            <asp:HyperLink ID="Linkhead" runat="server" />
            <asp:HyperLink ID="LinkPrev" runat="server" />
            <asp:HyperLink ID="LinkNext" runat="server" />
            <asp:HyperLink ID="LinkFoot" runat="server" />
        </asp:Panel>
        <asp:Panel ID="ZoneJSCode" runat="server" Visible="false">
            <asp:TextBox ID="ZoneJsCodeText" runat="server" TextMode="MultiLine" />
        </asp:Panel>
    </form>
</body>
</html>
