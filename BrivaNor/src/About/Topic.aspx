<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Topic.aspx.cs" Inherits="BrivaNor.About.Topic" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <div>
    <!-- <%= _wheresql %> --><h1><%= _title %></h1>
    <%= Content %>
    </div>
</body>
</html>
