<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Apply.aspx.cs" Inherits="BrivaNor.Person.Job.Apply" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField HeaderText="已申请的职位">
                <ItemTemplate>
                    <span class="apply"><a href="/companyhome/post.aspx?pn=<%# Eval("CompanyPName") %>&amp;id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a>
                    <a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPName") %>"><%# Eval("CompanyName") %></a> <%# BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(Eval("Status")) %> <%# Eval("AddTime") %> <%# Eval("CompanyMsg") %></span>
                    <asp:LinkButton ID="btn_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有申请过职位</asp:Panel>
</asp:Content>
