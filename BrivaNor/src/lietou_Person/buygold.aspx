<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="buygold.aspx.cs" Inherits="BrivaNor.lietou_Person.buygold" MasterPageFile="~/lietou_Person/Site1.Master" %>
<%@ Register Src="ascx/renzhen_dh.ascx" TagPrefix="uc" TagName="renzhen_dh" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:renzhen_dh ID="renzhen_dh" runat="server" />
    <p><%= model.UserName %> 金币：<%= gold.RemainAmount %> 银币：<%= gold.HunterGold %></p>
    <p><a href="showGold.aspx">金币记录</a></p>
</asp:Content>
