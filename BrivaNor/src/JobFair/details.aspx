<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="details.aspx.cs" Inherits="BrivaNor.JobFair.Details" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/JobFair/UC/SubNav.ascx" TagPrefix="uc" TagName="SubNav" %>
<%@ Register Src="~/News/UC/TopNews.ascx" TagPrefix="uc" TagName="TopNews" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Nav ID="Nav1" runat="server" />
        <uc:SubNav ID="SubNav2" runat="server" />
        <asp:Image ID="TopImage" runat="server" />
        <asp:HyperLink ID="link_download" runat="server" Text="邀请函" />
        <asp:HyperLink ID="link_map" runat="server" Text="展位图" />
        <asp:HyperLink ID="link_company" runat="server" Text="参会企业" />
        <h1><asp:Label ID="l_Title" runat="server" /></h1>
        <asp:Label ID="l_introduce" runat="server" />
        <asp:Label ID="l_Title2" runat="server" />
        企业名称 <asp:TextBox ID="t_CompanyName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_CompanyName" ErrorMessage="请填写企业名称" /><br />
        联系人 <asp:TextBox ID="t_ContactPerson" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_ContactPerson" ErrorMessage="请填写联系人" /><br />
        联系电话 <asp:TextBox ID="t_Contact" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_Contact" ErrorMessage="请填写联系电话" /><br />
        招聘职位 <asp:TextBox ID="t_PostName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="t_PostName" ErrorMessage="请填写招聘职位" /><br />
        <asp:ImageButton ID="btn_apply" runat="server" AlternateText="申请展位" OnClick="btn_apply_Click" />
        <asp:Repeater ID="rp_jobfairs" runat="server">
            <ItemTemplate>
            <div><a href="/jobfair/details.aspx?id=<%# Eval("id") %>"><%# Eval("title") %></a> <%# Eval("StartDate", "{0:yyyy-MM-dd}") %> - <%# Eval("EndDate", "{0:yyyy-MM-dd}") %> <%# Eval("address") %> <%# Eval("status") %></div>
        </ItemTemplate>
        </asp:Repeater>
        <uc:TopNews ID="TopNews1" runat="server" PopNum="10" />
    </form>
    <div>
    <%= _title %>
    </div>
</body>
</html>
