<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test_Index.aspx.cs" Inherits="BrivaNor.PersonDH.Test_Index" %>
<%@ Register Src="~/ascx/PersonTop.ascx" TagPrefix="uc" TagName="PersonTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title><%= fzName %></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PersonTop ID="PageTop" runat="server" />
        <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="">不限</asp:ListItem><asp:ListItem>全职</asp:ListItem><asp:ListItem>兼职</asp:ListItem></asp:DropDownList>
        <input type="text" name="keyword" />
        <input id="workadd" runat="server" type="hidden" />
        <asp:ImageButton ID="ImageButton1" runat="server" OnClick="ImageButton1_Click" />
        <table id="pingceTB" runat="server"><tr><td><a href="Test_Index.aspx?id=1">职业倾向测评</a></td><td><a href="Test_Index.aspx?id=2">职业能力测评</a></td></tr></table>
        <div id="pingceDIV" runat="server" visible="false"><iframe src="Test.aspx?id=<%= pcHTML %>"></iframe></div>
        <div id="paging" runat="server"></div>
        <asp:Repeater ID="Rpnews" runat="server">
            <ItemTemplate>
                <div class="news"><a href="<%# Eval("AddHTMLUrl") %>"><%# Eval("Title") %></a></div>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="hot_zw" runat="server">
            <ItemTemplate>
                <div class="hotjob"><a href="/companyhome/post.aspx?pn=<%# Eval("qyname") %>&amp;id=<%# Eval("id") %>"><%# Eval("zpzw") %></a> <%# Eval("qyname2") %> <%# Eval("zpmoney") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFoot" runat="server" />
    </form>
</body>
</html>
