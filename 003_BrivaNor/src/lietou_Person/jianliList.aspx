<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="jianliList.aspx.cs" Inherits="BrivaNor.lietou_Person.jianliList" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/jianli_child_dh.ascx" TagPrefix="uc" TagName="jianli_child_dh" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:jianli_child_dh ID="jianli_child_dh" runat="server" />
    <asp:Repeater ID="groupList" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="jobList" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="grouplayerList" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="colleagues" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    <%= _url %>
    </div>
</asp:Content>
