<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message.aspx.cs" Inherits="BrivaNor.M.School.Message" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_v_logo" runat="server" />
    <asp:Label ID="l_NewsContent" runat="server" />
    <asp:Label ID="l_date" runat="server" />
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
    <%= NewsTitle %>
    </div>
</asp:Content>
