<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VideoPreview.aspx.cs" Inherits="BrivaNor.Admin.Video.VideoPreview" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="l_video" runat="server" />
    </form>
</body>
</html>
