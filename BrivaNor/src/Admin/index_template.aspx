<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../index_template.cs" Inherits="BrivaNor.index_template" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>首页模板</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>选择首页模板：<a href="index_template.aspx?action=changeTmp&amp;id=4">模板 4</a></p>
    </form>
</body>
</html>
