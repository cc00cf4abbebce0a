<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Photo.aspx.cs" Inherits="BrivaNor.M.Person.Profile.Photo" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_face" runat="server" />
    <asp:FileUpload ID="file_Picture" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="file_Picture" ErrorMessage="请选择照片" Display="Dynamic" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_save" runat="server" Text="上传" OnClick="btn_save_click" />
</asp:Content>
