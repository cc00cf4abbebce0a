<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpPic.aspx.cs" Inherits="BrivaNor.School.UpPic" %>
<%@ Register Src="~/ascx/PageTop2.ascx" TagPrefix="uc" TagName="PageTop2" %>
<%@ Register Src="~/ascx/PageFooter.ascx" TagPrefix="uc" TagName="PageFooter" %>
<%@ Register Src="~/School/left_DH.ascx" TagPrefix="uc" TagName="left_DH" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:PageTop2 ID="PageTop2" runat="server" />
        <uc:left_DH ID="Left_dh" runat="server" />
        <input id="File1" runat="server" type="file" />
        <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
        <uc:PageFooter ID="PageFooter" runat="server" />
    </form>
    <div>
    <%= imgName %>
    <%= slCookieName %>
    </div>
</body>
</html>
