<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateAccount.aspx.cs" Inherits="BrivaNor.M.WeiXin.CreateAccount" MasterPageFile="~/M/MasterPage/Site.master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>微信登录：请选择</div>
    <div><a href="/m/person/register/createbyweixin.aspx?id=<%= HttpUtility.UrlEncode(id) %>">注册个人账号</a>
        <a href="/m/person/register/bindbyweixin.aspx?id=<%= HttpUtility.UrlEncode(id) %>">绑定已有个人账号</a></div>
    <div><a href="/m/company/register/createbyweixin.aspx?id=<%= HttpUtility.UrlEncode(id) %>">注册企业账号</a>
        <a href="/m/company/register/bindbyweixin.aspx?id=<%= HttpUtility.UrlEncode(id) %>">绑定已有企业账号</a></div>
</asp:Content>
