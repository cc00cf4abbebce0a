<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default_search.aspx.cs" Inherits="BrivaNor.Default_search" %>
<%@ Register Src="~/ascx/PageTop.ascx" TagPrefix="uc" TagName="ascx_PageTop" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop ID="PageTop" runat="server" />
        关键词 <input type="text" name="keyword" /> <input type="hidden" name="funtype" /> <input type="hidden" name="jobarea" /> <input type="hidden" name="gztype_select" /> <input type="hidden" name="zw_select" /> <input type="hidden" name="gz_select" />
        <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="不限">不限</asp:ListItem><asp:ListItem Value="1day">一天内</asp:ListItem><asp:ListItem Value="2day">两天内</asp:ListItem><asp:ListItem Value="3day">三天内</asp:ListItem><asp:ListItem Value="7day">一周内</asp:ListItem><asp:ListItem Value="1Month">一月内</asp:ListItem><asp:ListItem Value="3Month">三月内</asp:ListItem><asp:ListItem Value="6Month">半年内</asp:ListItem></asp:DropDownList>
        <input id="workadd" runat="server" type="hidden" />
        <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="搜索" OnClick="ImageButton1_Click" />
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
            <div><a href="/PersonHome/Resume.aspx?pname=<%# Eval("pname") %>"><%# Eval("prealname") %></a> <%# Eval("psex") %> <%# Eval("pstudylevel") %> <%# Eval("JobPostText") %> <%# Eval("JobFromText") %> <%# Eval("JobMoney") %> <%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
        </asp:Repeater>
        共 <asp:Label ID="LbRecord" runat="server" /> 条
        <asp:Label ID="CurrentPage" runat="server" />
        <asp:Label ID="TotalPage" runat="server" />
        <asp:Label ID="LbPageRecord" runat="server" />
        <asp:HyperLink ID="Linkhead" runat="server" Text="首页" />
        <asp:HyperLink ID="LinkPrev" runat="server" Text="上一页" />
        <asp:HyperLink ID="LinkNext" runat="server" Text="下一页" />
        <asp:HyperLink ID="LinkFoot" runat="server" Text="尾页" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= s_style %>
    <%= ser5 %>
    </div>
</body>
</html>
