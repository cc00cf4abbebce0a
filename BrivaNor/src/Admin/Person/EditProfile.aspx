<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditProfile.aspx.cs" Inherits="BrivaNor.Admin.Person.EditProfile" %>
<%@ Register Src="~/Person/Profile/UC_EditProfile.ascx" TagPrefix="uc" TagName="UC_EditProfile" %>
<%@ Register Src="~/Person/Profile/UC_EducationHistory.ascx" TagPrefix="uc" TagName="UC_EducationHistory" %>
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
        <uc:UC_EditProfile ID="UC_EditProfile1" runat="server" />
        <uc:UC_EducationHistory ID="UC_EducationHistory1" runat="server" />
        <uc:UC_WorkHistory ID="UC_WorkHistory1" runat="server" />
    </form>
</body>
</html>
