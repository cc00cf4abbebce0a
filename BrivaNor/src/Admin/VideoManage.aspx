<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VideoManage.aspx.cs" Inherits="BrivaNor.Admin.Admin_VideoManage" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Rp1_Panel" runat="server">
            <table id="videos">
            <asp:Repeater ID="RP1" runat="server">
                <ItemTemplate>
                    <tr><td><input type="checkbox" name="checkbox" value="<%# Eval("id") %>" /></td><td><%# Eval("id") %></td><td><a href="<%# goUrl() %>" target="_blank"><%# Eval("UserName") %></a></td><td><%# Eval("UserClass") %></td><td><%# Eval("VideoName") %> <%# FileExists() %></td><td><%# isPast() %></td><td><%# ApprovedLabel() %></td><td><a href="VideoManage.aspx?Action=<%# Convert.ToBoolean(Eval("Approved")) ? "cancelapprove" : "approve" %>&amp;id=<%# Eval("id") %>"><%# ApproveBtnLink() %></a> <a href="VideoManage.aspx?Action=tj&amp;id=<%# Eval("id") %>">推荐</a> <a href="VideoManage.aspx?Action=pt&amp;id=<%# Eval("id") %>">普通</a> <a href="VideoManage.aspx?Action=top&amp;id=<%# Eval("id") %>">首页推荐</a> <a href="Video/VideoPreview.aspx?id=<%# Eval("id") %>" target="_blank">预览</a> <a href="VideoManage.aspx?Action=Del&amp;id=<%# Eval("id") %>">删除</a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
            </table>
            <asp:Button ID="del_Button" runat="server" Text="删除选中" OnClick="del_Button_Click" />
            <div id="paging" runat="server"></div>
        </asp:Panel>
    </form>
</body>
</html>
