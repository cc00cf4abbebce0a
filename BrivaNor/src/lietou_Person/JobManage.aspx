<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JobManage.aspx.cs" Inherits="BrivaNor.lietou_Person.JobManage" MasterPageFile="~/lietou_Person/Site1.Master" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="JobManage.aspx?status=-4">待审核的职位</a> <a href="JobManage.aspx?status=0">正在发布的职位</a> <a href="JobManage.aspx?status=-2">已结束职位</a></p>
    <table>
    <asp:Repeater ID="RP1" runat="server" OnItemDataBound="RP1_ItemDataBound">
        <ItemTemplate><tr class="item"><td><%# Eval("id") %></td><td><%# Eval("jobtitle") %></td><td><%# Eval("ispast") %></td><td><%# Eval("overtime") %></td><td><a href="addJob.aspx?action=edit&amp;id=<%# Eval("id") %>">修改</a> <a href="JobManage.aspx?button=reload&amp;id=<%# Eval("id") %>">刷新职位</a></td>
        <td><asp:Repeater ID="heshiListRP" runat="server"><ItemTemplate><span class="heshi"><%# Eval("realname") %> <%# Eval("ename") %></span></ItemTemplate></asp:Repeater></td>
        <td><asp:Repeater ID="ypRPList" runat="server"><ItemTemplate><span class="yp"><%# Eval("realname") %> <%# Eval("DownloadDate") %></span></ItemTemplate></asp:Repeater></td></tr></ItemTemplate>
    </asp:Repeater>
    </table>
    <div><%= paging %></div>
</asp:Content>
