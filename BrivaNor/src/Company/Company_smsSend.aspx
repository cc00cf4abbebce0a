<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_smsSend.aspx.cs" Inherits="BrivaNor.Company.smsSend" %>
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
        <asp:CheckBoxList ID="CheckBoxList1" runat="server"><asp:ListItem Value="s">收到应聘时短信通知我</asp:ListItem><asp:ListItem Value="f">收到留言时短信通知我</asp:ListItem></asp:CheckBoxList>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= session %>
    <%= smssyCount %>
    </div>
</body>
</html>
