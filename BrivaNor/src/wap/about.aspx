<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="about.aspx.cs" Inherits="BrivaNor.wap.about" %>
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
    <div><%= Content %></div>
    <uc:footer ID="footer" runat="server" />
</body>
</html>
