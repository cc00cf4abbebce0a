<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Student.aspx.cs" Inherits="BrivaNor.M.School.Student" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Image ID="img_v_logo" runat="server" />
    <asp:Label ID="l_name" runat="server" />
    <asp:Label ID="l_sex" runat="server" />
    <asp:Label ID="birthday" runat="server" />
    <asp:Label ID="bytime" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="l_huji" runat="server" />
    <asp:Label ID="l_zy" runat="server" />
    <asp:Label ID="xlText" runat="server" />
    <asp:Label ID="l_money" runat="server" />
    <asp:Label ID="l_Post" runat="server" />
    <asp:Label ID="zycjText" runat="server" />
    <asp:Label ID="sxqkText" runat="server" />
    <asp:Label ID="zsText" runat="server" />
    <asp:Label ID="xypyText" runat="server" />
    <asp:Label ID="l_lxdh" runat="server" />
    <asp:Label ID="l_email" runat="server" />
    <asp:Label ID="l_City" runat="server" />
    <asp:Label ID="l_address" runat="server" />
    <asp:Label ID="l_desp" runat="server" />
    <asp:Repeater ID="rp_news" runat="server">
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
