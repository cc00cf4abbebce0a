<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor._1ZP.Default" %>
<%@ Register Src="~/UC/Common/TopBar.ascx" TagPrefix="uc" TagName="TopBar" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/AD/FastAD.ascx" TagPrefix="uc" TagName="FastAD" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:TopBar ID="TopBar1" runat="server" />
        <uc:Nav ID="Nav" runat="server" />
        <uc:FastAD ID="FastAD1" runat="server" AdTypeID="2" ClassName="ad" />
        搜索职位 <input type="text" name="key" /> <input type="submit" value="搜索" />
        <asp:Panel ID="p_have" runat="server">
        <asp:Repeater ID="Companyzp" runat="server">
            <ItemTemplate>
            <div><%# Eval("Zw") %> <%# Eval("Company") %> 人数 <%# Eval("PCount") %> <%# Eval("Yaoqiu") %> 联系人 <%# Eval("Lxr") %> <%# Eval("Mobile") %> <%# Eval("Dizhi") %> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
        </ItemTemplate>
        </asp:Repeater>
        </asp:Panel>
        <cc1:Pager ID="Pager1" runat="server" />
        <asp:Panel ID="p_no" runat="server">暂无职位</asp:Panel>
        职位名称 <asp:TextBox ID="zw_text" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="zw_text" ErrorMessage="必填" /><br />
        招聘人数 <asp:TextBox ID="pCount_text" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="pCount_text" ErrorMessage="必填" /><br />
        要求 <asp:TextBox ID="yaoqiu_text" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="yaoqiu_text" ErrorMessage="必填" /><br />
        公司名称 <asp:TextBox ID="company" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="company" ErrorMessage="必填" /><br />
        电话 <asp:TextBox ID="mobile_text" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="mobile_text" ErrorMessage="必填" /><br />
        联系人 <asp:TextBox ID="lxr_text" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="lxr_text" ErrorMessage="必填" /><br />
        地址 <asp:TextBox ID="dizhi_text" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="dizhi_text" ErrorMessage="必填" /><br />
        验证码 <asp:TextBox ID="yzm_text" runat="server" /> <img src="/ascx/RndNumber.aspx" alt="验证码" /><br />
        <asp:ImageButton ID="btn_submit" runat="server" AlternateText="发布职位" OnClick="btn_submit_Click" />
    </form>
</body>
</html>
