<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="School.aspx.cs" Inherits="BrivaNor.M.School.School" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_v_logo" runat="server" />
    <asp:Label ID="l_SchoolName" runat="server" />
    <asp:Label ID="l_SchoolType" runat="server" />
    <asp:Label ID="l_SchoolSize" runat="server" />
    <asp:Label ID="l_StartDate" runat="server" />
    <asp:Label ID="l_City" runat="server" />
    <asp:Label ID="l_desp" runat="server" />
    <asp:Label ID="l_contact_person" runat="server" />
    <asp:Label ID="l_contact_tel" runat="server" />
    <asp:Label ID="l_email" runat="server" />
    <asp:Label ID="l_address" runat="server" />
    <asp:Label ID="Label6" runat="server" />
    <asp:Repeater ID="rp_school" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="school_message" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="rp_students" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= SchoolName %>
    </div>
</asp:Content>
