<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Publish.aspx.cs" Inherits="BrivaNor.M.Company.Post.Publish" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>编号 <asp:Label ID="l_postid" runat="server" /> 部门 <asp:Label ID="l_bumen" runat="server" /> 职位 <asp:Label ID="l_postname" runat="server" /></div>
    <div>开始时间 <cc1:TextBox_Html5_Date ID="t_addtime" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="t_addtime" ErrorMessage="请填写开始时间" Display="Dynamic" /></div>
    <div>结束时间 <cc1:TextBox_Html5_Date ID="t_overtime" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="t_overtime" ErrorMessage="请填写结束时间" Display="Dynamic" /></div>
    <asp:Button ID="btn_publish" runat="server" Text="发布" OnClick="btn_publish_click" />
</asp:Content>
