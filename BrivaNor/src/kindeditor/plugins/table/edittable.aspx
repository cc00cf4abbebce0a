<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="edittable.aspx.cs" Inherits="BrivaNor.kindeditor.plugins.table.edittable" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>表格</title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        行数：<input type="text" id="rows" value="3" size="3" />
        列数：<input type="text" id="cols" value="2" size="3" /><br />
        宽度：<input type="text" id="width" value="100" size="3" />%
        边框：<input type="text" id="border" value="1" size="3" />
    </div>
    </form>
</body>
</html>
