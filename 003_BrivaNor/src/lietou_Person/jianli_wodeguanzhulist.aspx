<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jianli_wodeguanzhulist.aspx.cs" Inherits="BrivaNor.lietou_Person.jianli_wodeguanzhulist" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <asp:Repeater ID="groupRPList" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="gzList" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="groupRPList2" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    </div>
</asp:Content>
