<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="applyjob.aspx.cs" Inherits="BrivaNor.Company.Recruitment.ApplyJob" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>收到的应聘</h3>
    <p><a href="applyjob.aspx">全部</a> <a href="applyjob.aspx?s=0">未处理</a> <a href="applyjob.aspx?s=31">已通知面试</a> <a href="applyjob.aspx?s=32">已婉拒</a></p>
    <asp:Panel ID="Panel_data" runat="server">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="求职者">
                    <ItemTemplate><a href="/personhome/resume.aspx?id=<%# Eval("WillJobID") %>" target="_blank"><%# Eval("PersonName") %></a></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="PostName" HeaderText="职位" />
                <asp:BoundField DataField="AddTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:TemplateField HeaderText="状态">
                    <ItemTemplate><%# BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription((BrivaNor.Model.PersonYPmanage.Enums.PersonYPmanageStatus)Eval("Status")) %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <a href="applyjobagree.aspx?id=<%# Eval("ID") %>">通知面试</a>
                        <a href="ApplyJobReject.aspx?id=<%# Eval("ID") %>">婉拒</a>
                        <asp:LinkButton ID="lb_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有收到应聘。</asp:Panel>
</asp:Content>
