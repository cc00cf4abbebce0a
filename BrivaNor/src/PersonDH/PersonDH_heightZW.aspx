<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonDH_heightZW.aspx.cs" Inherits="BrivaNor.PersonDH.heightZW" %>
<%@ Register Src="~/ascx/PersonTop.ascx" TagPrefix="uc" TagName="PersonTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:PersonTop ID="PageTop" runat="server" />
        关键词 <input type="text" name="keyword" /> <input type="hidden" name="funtype" /> <input type="hidden" name="jobarea" /> <input type="hidden" name="gztype_select" /> <input type="hidden" name="zw_select" /> <input type="hidden" name="gz_select" />
        <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="不限">不限</asp:ListItem><asp:ListItem Value="1day">一天内</asp:ListItem><asp:ListItem Value="2day">两天内</asp:ListItem><asp:ListItem Value="3day">三天内</asp:ListItem><asp:ListItem Value="7day">一周内</asp:ListItem><asp:ListItem Value="1Month">一月内</asp:ListItem><asp:ListItem Value="3Month">三月内</asp:ListItem><asp:ListItem Value="6Month">半年内</asp:ListItem></asp:DropDownList>
        <input id="workadd" runat="server" type="hidden" />
        <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" />
        <asp:Repeater ID="Companyzp" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/post.aspx?pn=<%# Eval("qyname") %>&id=<%# Eval("id") %>"><%# Eval("zpzw") %></a> <%# Eval("zpmoney") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <asp:Repeater ID="pic_Company" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("pname") %>"><%# Eval("qyname") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="tj_Company" runat="server">
            <ItemTemplate>
            <div><a href="/companyhome/company.aspx?pn=<%# Eval("pname") %>"><%# Eval("qyname") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFoot" runat="server" />
    </form>
    <div>
    <%= s_style %>
    <%= fzclass %>
    <%= fzName %>
    <%= fz_key %>
    <%= fz_de %>
    </div>
</body>
</html>
