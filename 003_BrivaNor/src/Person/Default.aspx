<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.cs" Inherits="BrivaNor.Person.Default" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="l_username" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Image ID="img_face" runat="server" />
    <asp:Label ID="l_now_account_status" runat="server" />
    <asp:Label ID="l_now_account_status_operate" runat="server" />
    <asp:Literal ID="lookCount" runat="server" />
    <asp:Literal ID="YPcount" runat="server" />
    <asp:Literal ID="favorite" runat="server" />
    <div>
    <%= wzdStr %>
    <%= promoteUrl %>
    </div>
</asp:Content>
