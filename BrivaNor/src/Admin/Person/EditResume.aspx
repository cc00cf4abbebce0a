<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditResume.aspx.cs" Inherits="BrivaNor.Admin.Person.EditResume" %>
<%@ Register Src="~/Person/WillJob/UC_Edit.ascx" TagPrefix="uc" TagName="UC_Edit" %>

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
        <uc:UC_Edit ID="UC_Edit1" runat="server" />
    </form>
</body>
</html>
