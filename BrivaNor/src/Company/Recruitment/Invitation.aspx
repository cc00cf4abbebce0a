<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Invitation.aspx.cs" Inherits="BrivaNor.Company.Recruitment.Invitation" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>面试邀请</h3>
    <p><a href="Invitation.aspx">全部</a> <a href="Invitation.aspx?s=30">邀请中</a> <a href="Invitation.aspx?s=20">同意面试</a> <a href="Invitation.aspx?s=21">拒绝面试</a></p>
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
                        <a href="InvitationEdit.aspx?id=<%# Eval("ID") %>">修改邀请</a>
                        <asp:LinkButton ID="lb_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有发出面试邀请。</asp:Panel>
</asp:Content>
