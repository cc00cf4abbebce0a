<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Photo.aspx.cs" Inherits="BrivaNor.Person.Profile.Photo" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_face" runat="server" />
    <asp:FileUpload ID="file_Picture" runat="server" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click1" />
</asp:Content>
