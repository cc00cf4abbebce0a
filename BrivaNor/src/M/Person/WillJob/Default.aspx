<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Person.WillJob.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <a href="/m/person/willjob/add.aspx">添加简历</a>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <a href="/m/person/willjob/edit.aspx?id=<%# Eval("ResumeID") %>"><%# Eval("ResumeNun") %> <%# Eval("JobTreeName") %></a>
                    <%# Eval("JobType") %> <%# Eval("TradeName") %> <%# Eval("WorkCityName") %> <%# Eval("SalaryTypeName") %> <%# (bool)Eval("DefaultResume") ? "默认简历" : "" %> <%# Eval("LatestUpdate", "{0:yyyy-MM-dd}") %>
                    <a href="/m/personhome/previewresume.aspx?id=<%# Eval("ResumeID") %>">预览</a>
                    <asp:Button ID="btn_refresh" runat="server" Text="刷新" CommandName="_Refresh" CommandArgument='<%# Eval("ResumeID") %>' />
                    <asp:Button ID="btn_default" runat="server" Text="设为默认" CommandName="_SetDefaultResume" CommandArgument='<%# Eval("ResumeID") %>' />
                    <asp:Button ID="btn_recommand" runat="server" Text="申请推荐" CommandName="_AllpyRecommand" CommandArgument='<%# Eval("ResumeID") %>' />
                    <asp:Button ID="btn_delete" runat="server" Text="删除" CommandName="_Delete" CommandArgument='<%# Eval("ResumeID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有简历</asp:Panel>
</asp:Content>
