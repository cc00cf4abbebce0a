<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Company_addhunter.cs" Inherits="BrivaNor.Company_addhunter" %>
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
        <asp:Panel ID="P1" runat="server">
        </asp:Panel>
        <asp:DropDownList ID="JobClass" runat="server" />
        <asp:Label ID="Label1" runat="server" />
        <asp:TextBox ID="JobFrom" runat="server" />
        <asp:TextBox ID="JobTitle" runat="server" />
        <asp:DropDownList ID="JobYear" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem>1年以上</asp:ListItem><asp:ListItem>3年以上</asp:ListItem><asp:ListItem>5年以上</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="JobMoney" runat="server"><asp:ListItem>面议</asp:ListItem><asp:ListItem>3000-5000</asp:ListItem><asp:ListItem>5000-8000</asp:ListItem><asp:ListItem>8000以上</asp:ListItem></asp:DropDownList>
        <asp:TextBox ID="JobMan" runat="server" />
        <asp:DropDownList ID="Jobxl" runat="server"><asp:ListItem>不限</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>硕士</asp:ListItem></asp:DropDownList>
        <asp:DropDownList ID="jobxz" runat="server"><asp:ListItem>全职</asp:ListItem><asp:ListItem>兼职</asp:ListItem></asp:DropDownList>
        <textarea id="FreeTextBox1" runat="server"></textarea>
        <textarea id="FreeTextBox2" runat="server"></textarea>
        <asp:Button ID="Button1" runat="server" Text="提 交" OnClick="Button1_Click" />
        <asp:Panel ID="P2" runat="server">
        </asp:Panel>
        <table><tr><th>职位</th><th>添加时间</th><th>操作</th></tr>
        <asp:Repeater ID="RP1" runat="server">
            <ItemTemplate><tr><td><%# Eval("jobclass") %></td><td><%# Eval("addtime") %></td><td><a href="addhunter.aspx?id=<%# Eval("id") %>">修改</a></td></tr></ItemTemplate>
        </asp:Repeater>
        </table>
        <asp:Label ID="LbRecord" runat="server" />
        <asp:Label ID="CurrentPage" runat="server" />
        <asp:Label ID="TotalPage" runat="server" />
        <asp:Label ID="LbPageRecord" runat="server" />
        <asp:HyperLink ID="Linkhead" runat="server" />
        <asp:HyperLink ID="LinkPrev" runat="server" />
        <asp:HyperLink ID="LinkNext" runat="server" />
        <asp:HyperLink ID="LinkFoot" runat="server" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
</body>
</html>
