<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uppic.aspx.cs" Inherits="BrivaNor.School.Account.UpPic" %>
<%@ Register Src="~/UC/Common/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/UC/Common/HotPosts.ascx" TagPrefix="uc" TagName="HotPosts" %>
<%@ Register Src="LeftMenu.ascx" TagPrefix="uc" TagName="LeftMenu" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
    <script type="text/javascript" src="/js/jquery/jquery.js"></script>
    <script type="text/javascript" src="/js/message.js"></script>
</head>
<body>
    <uc:Nav ID="Nav2" runat="server" CurrentNavItem="School" />
    <uc:HotPosts ID="HotPosts1" runat="server" />
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:LeftMenu ID="LeftMenu1" runat="server" />
        <asp:Image ID="img_logo" runat="server" />
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:LinkButton ID="btn_submit" runat="server" Text="上传" OnClick="btn_submit_Click" />
    </form>
</body>
</html>
