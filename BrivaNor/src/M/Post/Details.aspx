<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Details.aspx.cs" Inherits="BrivaNor.M.Post.Details" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Src="~/M/PersonDH/UC/Job_List_Template.ascx" TagPrefix="uc" TagName="Job_List_Template" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Repeater ID="Repeater_Post_Details" runat="server">
        <ItemTemplate>
            <h1><%# Eval("zpzw") %></h1>
            <div>薪资 <%# Eval("Salary") %> 地点 <%# Eval("FromCityName") %> 经验 <%# Eval("ExperienceName") %> 学历 <%# Eval("EduName") %> 人数 <%# Eval("zprs") %> 更新 <%# Eval("uptime", "{0:yyyy-MM-dd}") %></div>
            <div><%# Eval("desp") %></div>
            <div><%# Eval("zpother") %></div>
        </ItemTemplate>
    </asp:Repeater>
    <div><a href="/m/post/company.aspx?pn=<%= pname %>"><%= company_name %></a> <%= Bztx %></div>
    <div><%= Contact %></div>
    <div><select id="wid"><%= new BrivaNor.WillJob().selectOption(BrivaNor.BLL.Person.Account.GetCurrentUserUsername()) %></select>
    <a id="apply" href="/Company/Lookzl_sendapp.aspx?id=<%= postid %>&amp;type=send" onclick="location.href = this.href + '&amp;wid=' + document.getElementById('wid').value; return false;">申请职位</a>
    <a href="/Company/Lookzl_sendapp.aspx?id=<%= postid %>&amp;type=favorite">收藏职位</a></div>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div>向企业咨询 <asp:TextBox ID="t_GuestBook_Message" runat="server" TextMode="MultiLine" />
            <asp:Button ID="btn_write_notebook2" runat="server" Text="发送" OnClick="btn_write_notebook_Click" /></div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
    <h2>推荐职位</h2>
    <uc:Job_List_Template ID="Job_List_Template1" runat="server" />
</asp:Content>
