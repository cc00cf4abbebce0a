<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logo.aspx.cs" Inherits="BrivaNor.Company.Profile.Logo" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>企业Logo</h3>
    <asp:Image ID="img_face" runat="server" AlternateText="企业Logo" />
    <p>企业Logo（gif、jpg、png、bmp）：<asp:FileUpload ID="file_Picture" runat="server" /></p>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="上传" OnClick="btn_save_Click1" />
</asp:Content>
