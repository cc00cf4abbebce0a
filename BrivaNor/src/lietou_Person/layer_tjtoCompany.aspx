<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="layer_tjtoCompany.aspx.cs" Inherits="BrivaNor.lietou_Person.layer_tjtoCompany" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="group" runat="server" />
        <asp:Repeater ID="willjobList" runat="server">
            <ItemTemplate><p class="item"><a href="/PersonHome/Resume.aspx?id=<%# Eval("WillJobID") %>"><%# Eval("realname") %></a> <%# Eval("ename") %> <%# birthday() %> <%# workhis() %> <span class="willjobID"><%# Eval("WillJobID") %></span></p></ItemTemplate>
        </asp:Repeater>
    </form>
    <form method="post" action="layer_tjtoCompany.aspx?action=tjtoCompany">
        <input type="text" name="qyname" value="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["qyname"] ?? "") %>" />
        <input type="text" name="postID" value="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["postID"] ?? "") %>" />
        <input type="text" name="willjobID" />
        <input type="submit" value="推荐给企业" />
    </form>
    <div>
    <%= paging %>
    </div>
</body>
</html>
