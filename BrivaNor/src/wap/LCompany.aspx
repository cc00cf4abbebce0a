<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LCompany.aspx.cs" Inherits="BrivaNor.wap.LCompany" %>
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
    <div>
        <a href="LCompany.aspx?Action=jj&amp;p=<%= HttpUtility.UrlEncode(_pname) %>">企业简介</a> |
        <a href="LCompany.aspx?Action=zw&amp;p=<%= HttpUtility.UrlEncode(_pname) %>">招聘职位</a> |
        <a href="LCompany.aspx?Action=lx&amp;p=<%= HttpUtility.UrlEncode(_pname) %>">联系方式</a>
    </div>
    <asp:Panel ID="jbzl" runat="server">
        <asp:Repeater ID="qyzl" runat="server">
            <ItemTemplate>
                <h2><%# Eval("qyname") %></h2>
                <p>行业：<%# Eval("TradeName") %> 性质：<%# Eval("nqyhy") %> 规模：<%# Eval("cstRs") %> 地区：<%# Eval("fromName") %></p>
                <div><%# Eval("qyjj") %></div>
            </ItemTemplate>
        </asp:Repeater>
    </asp:Panel>
    <asp:Panel ID="zpzw_Panel" runat="server" Visible="false">
        <asp:Repeater ID="zplist" runat="server">
            <ItemTemplate>
                <p><a href="LCompany.aspx?Action=jtzp&amp;id=<%# Eval("id") %>&amp;p=<%# HttpUtility.UrlEncode(Eval("qyname").ToString()) %>"><%# Eval("zpzw") %></a> <%# Eval("name") %> <%# Eval("zprs") %>人</p>
            </ItemTemplate>
        </asp:Repeater>
    </asp:Panel>
    <asp:Panel ID="jtzw" runat="server" Visible="false">
        <asp:Repeater ID="jtzplist" runat="server">
            <ItemTemplate>
                <h3><%# Eval("zpzw") %></h3>
                <p>人数：<%# Eval("zprs") %> 薪资：<%# Eval("money") %> 发布：<%# Eval("addtime", "{0:yyyy-MM-dd}") %></p>
                <div><%# Eval("zpother") %></div>
            </ItemTemplate>
        </asp:Repeater>
    </asp:Panel>
    <asp:Panel ID="lxfs_Panel" runat="server" Visible="false">
        <div id="lxfs_text" runat="server">
            <asp:Repeater ID="lxfs" runat="server">
                <ItemTemplate>
                    <p>联系人：<%# Eval("qylxr") %> 电话：<%# Eval("qylxmobile") %> 邮箱：<%# Eval("qyemail") %> 地址：<%# Eval("qydizhi") %></p>
                </ItemTemplate>
            </asp:Repeater>
        </div>
    </asp:Panel>
    <uc:footer ID="footer" runat="server" />
</body>
</html>
