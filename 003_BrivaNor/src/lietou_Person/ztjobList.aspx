<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ztjobList.aspx.cs" Inherits="BrivaNor.lietou_Person.ztjobList" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="~/lietou_Person/ascx/zt_LeftDH.ascx" TagPrefix="uc" TagName="zt_LeftDH" %>

<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:zt_LeftDH ID="zt_LeftDH" runat="server" />
    <asp:Repeater ID="jobList" runat="server">
        <ItemTemplate>
        </ItemTemplate>
    </asp:Repeater>
    <div>
    <%= paging %>
    <%= selectOption %>
    </div>
</asp:Content>
