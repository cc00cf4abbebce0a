<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Admin_Hunter_Resumes.aspx.cs" Inherits="BrivaNor.Admin_Hunter_Resumes" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:RadioButtonList ID="RB1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RB1_SelectedIndexChanged" RepeatDirection="Horizontal"><asp:ListItem Value="-1" Selected="True">全部</asp:ListItem><asp:ListItem Value="1">未读</asp:ListItem><asp:ListItem Value="2">已读</asp:ListItem></asp:RadioButtonList>
        <asp:Panel ID="Panel_havedata" runat="server" Visible="false">
            <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="true" OnRowCommand="ItemList_RowCommand">
                <Columns><asp:TemplateField><ItemTemplate><asp:LinkButton ID="del" runat="server" CommandName="_delete" CommandArgument='<%# Eval("Hunter_Resume_ID") %>' Text="删除" /> <a href="Hunter_Resume.aspx?id=<%# Eval("Hunter_Resume_ID") %>">修改</a></ItemTemplate></asp:TemplateField></Columns>
            </asp:GridView>
            <asp:Label ID="LbRecord" runat="server" />
            <asp:Label ID="CurrentPage" runat="server" />
            <asp:Label ID="TotalPage" runat="server" />
            <asp:Label ID="LbPageRecord" runat="server" />
            <asp:HyperLink ID="Linkhead" runat="server" />
            <asp:HyperLink ID="LinkPrev" runat="server" />
            <asp:HyperLink ID="LinkNext" runat="server" />
            <asp:HyperLink ID="LinkFoot" runat="server" />
        </asp:Panel>
        <asp:Panel ID="Panel_nodata" runat="server" Visible="false">
            暂无数据
        </asp:Panel>
    </form>
</body>
</html>
