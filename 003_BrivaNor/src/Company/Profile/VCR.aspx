<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VCR.aspx.cs" Inherits="BrivaNor.Company.Profile.VCR" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <asp:Panel ID="p_no_video" runat="server">
    </asp:Panel>
    <asp:Panel ID="p_video" runat="server">
    </asp:Panel>
    <asp:Label ID="l_video" runat="server" />
    <asp:TextBox ID="t_VideoUrl" runat="server" />
    <asp:Label ID="l_video_status" runat="server" />
    <asp:ImageButton ID="btn_save" runat="server" OnClick="btn_save_Click" />
    <div>
    <%= FlvSize2 %>
    </div>
</asp:Content>
