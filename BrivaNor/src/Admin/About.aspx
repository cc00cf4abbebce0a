<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="BrivaNor.Admin.About" ValidateRequest="false" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="About.aspx?Action=AboutMe">关于我们</a> <a href="About.aspx?Action=StateMent">网站声明</a> <a href="About.aspx?Action=Service">服务中心</a> <a href="About.aspx?Action=PageMap">网站地图</a> <a href="About.aspx?Action=Contace">联系我们</a> <a href="About.aspx?Action=help">帮助中心</a> <a href="About.aspx?Action=ADorMoney">服务与收费</a></p>
        <textarea id="FreeTextBox1" runat="server"></textarea>
        <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
    </form>
    <div>
    <%= session %>
    <%= _wheresql %>
    <%= _title %>
    </div>
</body>
</html>
