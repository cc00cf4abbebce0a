<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="upyyzz.cs" Inherits="BrivaNor.Company.upyyzz" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="ascx_PageTop2" %>
<%@ Register Src="~/Company/LeftDH.ascx" TagPrefix="uc" TagName="LeftDH" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="ascx_PageFooter" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:ascx_PageTop2 ID="PageTop2" runat="server" />
        <uc:LeftDH ID="LeftPage" runat="server" />
        <asp:TextBox ID="TextBox1" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" />
        <input id="File1" runat="server" type="file" />
        <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click1" />
        <uc:ascx_PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= imgName %>
    <%= qyUser %>
    </div>
</body>
</html>
