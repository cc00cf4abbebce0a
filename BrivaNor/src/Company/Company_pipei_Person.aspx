<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_pipei_Person.aspx.cs" Inherits="BrivaNor.Company.pipei_Person" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:Repeater ID="Child_RP1" runat="server">
            <ItemTemplate>
                <div class="willjob"><a href="/PersonHome/Resume.aspx?id=<%# Eval("id") %>"><%# Eval("pname") %></a> <%# Eval("JobPostText") %> <%# Eval("AddTime") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate>
                <div class="willjob"><a href="/PersonHome/Resume.aspx?id=<%# Eval("id") %>"><%# Eval("pname") %></a> <%# Eval("JobPostText") %> <%# Eval("AddTime") %></div>
            </ItemTemplate>
        </asp:Repeater>
        <div id="paging" runat="server"></div>
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
