<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BusinessLicense.aspx.cs" Inherits="BrivaNor.M.Company.Profile.BusinessLicense" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_face" runat="server" />
    <div><asp:FileUpload ID="file_Picture" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="file_Picture" ErrorMessage="请选择图片" Display="Dynamic" /></div>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <asp:Button ID="btn_save" runat="server" Text="上传营业执照" OnClick="btn_save_click" />
</asp:Content>
