<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApplyJobAgree.aspx.cs" Inherits="BrivaNor.M.Company.Recruitment.ApplyJobAgree" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>状态 <asp:Label ID="l_status" runat="server" /></div>
    <div>求职者 <asp:Label ID="l_Person" runat="server" /> <asp:Label ID="l_AddTime" runat="server" /></div>
    <div>职位 <asp:Label ID="l_Post" runat="server" /></div>
    <div>面试时间 <cc1:TextBox_Html5_Date ID="t_Time" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="t_Time" ErrorMessage="请填写面试时间" Display="Dynamic" /></div>
    <div>面试地点 <asp:TextBox ID="t_Address" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="t_Address" ErrorMessage="请填写面试地点" Display="Dynamic" /></div>
    <div>携带资料 <asp:TextBox ID="t_Doc" runat="server" /></div>
    <asp:Button ID="btn_save" runat="server" Text="发送面试通知" OnClick="btn_open_Click" />
</asp:Content>
