<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BusinessLicense.aspx.cs" Inherits="BrivaNor.Company.Profile.BusinessLicense" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Image ID="img_face" runat="server" />
    <asp:FileUpload ID="file_Picture" runat="server" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
</asp:Content>
