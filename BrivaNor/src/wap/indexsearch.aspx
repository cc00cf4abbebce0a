<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="indexsearch.aspx.cs" Inherits="BrivaNor.wap.indexsearch" %>
<%@ Register Src="~/wap/PageTop.ascx" TagPrefix="uc" TagName="PageTop" %>
<%@ Register Src="~/wap/footer.ascx" TagPrefix="uc" TagName="footer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:PageTop ID="Top" runat="server" />
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <p><a href="LCompany.aspx?Action=jtzp&amp;id=<%# Eval("id") %>&amp;p=<%# HttpUtility.UrlEncode(Eval("qyname").ToString()) %>"><%# Eval("zpzw") %></a> <%# Eval("qyname2") %></p>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="Repeater2" runat="server">
        <ItemTemplate>
            <p><a href="LCompany.aspx?Action=jj&amp;p=<%# HttpUtility.UrlEncode(Eval("pname").ToString()) %>"><%# Eval("qyname") %></a></p>
        </ItemTemplate>
    </asp:Repeater>
    <div id="paging" runat="server"></div>
    <uc:footer ID="footer" runat="server" />
</body>
</html>
