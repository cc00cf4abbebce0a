<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegistrationWorkHistory.aspx.cs" Inherits="BrivaNor.Person.Register.WorkHistory" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="~/Person/Profile/uc_WorkHistory.ascx" TagPrefix="uc" TagName="UC_WorkHistory" %>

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
        <uc:HotPosts ID="HotPosts1" runat="server" />
        <uc:UC_WorkHistory ID="UC_WorkHistory1" runat="server" />
        <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
    </form>
</body>
</html>
