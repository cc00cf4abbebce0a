<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="buygold.aspx.cs" Inherits="BrivaNor.lietou_Person.buygold" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/renzhen_dh.ascx" TagPrefix="uc" TagName="renzhen_dh" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:renzhen_dh ID="renzhen_dh" runat="server" />
    <p><%= model.UserName %> gold: <%= gold.RemainAmount %> silver: <%= gold.HunterGold %></p>
    <p><a href="showGold.aspx">showGold</a></p>
</asp:Content>
