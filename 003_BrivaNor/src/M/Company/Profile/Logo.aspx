<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logo.aspx.cs" Inherits="BrivaNor.M.Company.Profile.Logo" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_face" runat="server" />
    <asp:FileUpload ID="file_Picture" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_save" runat="server" Text="btn_save" OnClick="btn_save_click" />
</asp:Content>
