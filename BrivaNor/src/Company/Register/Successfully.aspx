<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Successfully.aspx.cs" Inherits="BrivaNor.Company.Register.Successfully" MasterPageFile="~/MasterPage/Simple.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>注册成功</h2>
    <p><a href="Profile.aspx">继续完善企业资料</a> | <a href="/company/">进入企业管理中心</a></p>
    <p>客服电话：<asp:Label ID="l_phone" runat="server" /><%= phone %></p>
</asp:Content>
