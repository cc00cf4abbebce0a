<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FlashFlv.cs" Inherits="BrivaNor.Company.FlashFlv" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
    <uc:LeftDH ID="LeftPage" runat="server" />
    <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    <div>
    <%= names %>
    <%= FlvSize %>
    </div>
</body>
</html>
