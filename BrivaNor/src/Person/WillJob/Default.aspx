<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Person.WillJob.Default" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <a href="Add.aspx">新建简历</a>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField HeaderText="简历">
                <ItemTemplate>
                    <span class="resume"><%# Eval("ResumeNun") %> <%# Eval("JobTreeName") %> <%# Eval("TradeName") %> <%# Eval("WorkCityName") %> <%# Eval("SalaryTypeName") %> <%# Eval("Status") %> <%# (bool)Eval("DefaultResume") ? "默认简历" : "" %> <%# Eval("LatestUpdate") %></span>
                    <a href="Edit.aspx?id=<%# Eval("ResumeID") %>">修改</a>
                    <a href="/PersonHome/PreviewResume.aspx?id=<%# Eval("ResumeID") %>">预览</a>
                    <asp:LinkButton ID="btn_refresh" runat="server" CommandName="_Refresh" CommandArgument='<%# Eval("ResumeID") %>' Text="刷新" />
                    <asp:LinkButton ID="btn_default" runat="server" CommandName="_SetDefaultResume" CommandArgument='<%# Eval("ResumeID") %>' Text="设为默认" />
                    <asp:LinkButton ID="btn_apply" runat="server" CommandName="_AllpyRecommand" CommandArgument='<%# Eval("ResumeID") %>' Text="申请推荐" />
                    <asp:LinkButton ID="btn_cancel" runat="server" CommandName="_CancelRecommand" CommandArgument='<%# Eval("ResumeID") %>' Text="取消推荐" />
                    <asp:LinkButton ID="btn_cancel_apply" runat="server" CommandName="_CancelApplyRecommand" CommandArgument='<%# Eval("ResumeID") %>' Text="取消申请" />
                    <asp:LinkButton ID="btn_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ResumeID") %>' Text="删除" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有简历</asp:Panel>
</asp:Content>
