<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_VipPerson.aspx.cs" Inherits="BrivaNor.VipPerson" %>
<%@ Register Src="~/ascx/CompanyTop.ascx" TagPrefix="uc" TagName="CompanyTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CompanyTop ID="PageTop" runat="server" />
        关键词 <input type="text" name="keyword" /> <input type="hidden" name="funtype" /> <input type="hidden" name="jobarea" /> <input type="hidden" name="gztype_select" /> <input type="hidden" name="zw_select" /> <input type="hidden" name="gz_select" />
        <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="不限">不限</asp:ListItem><asp:ListItem Value="1day">一天内</asp:ListItem><asp:ListItem Value="2day">两天内</asp:ListItem><asp:ListItem Value="3day">三天内</asp:ListItem><asp:ListItem Value="7day">一周内</asp:ListItem><asp:ListItem Value="1Month">一月内</asp:ListItem><asp:ListItem Value="3Month">三月内</asp:ListItem><asp:ListItem Value="6Month">半年内</asp:ListItem></asp:DropDownList>
        <input id="workadd" runat="server" type="hidden" />
        <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" />
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?pname=<%# Eval("pname") %>"><%# Eval("realname") %></a> <%# Eval("Sex") %> <%# Eval("studylevel") %> <%# Eval("study") %> <%# Eval("xianjudi") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <asp:Repeater ID="Rpnews" runat="server">
            <ItemTemplate>
            <div><a href="/news/news.aspx?id=<%# Eval("id") %>.html"><%# Eval("Title") %></a></div>
        </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RnRCJL" runat="server">
            <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?id=<%# Eval("id") %>"><%# Eval("prealname") %></a> <%# Eval("JobPostText") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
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
