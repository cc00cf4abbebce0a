<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Invitation.aspx.cs" Inherits="BrivaNor.Person.Job.Invitation" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField HeaderText="面试邀请">
                <ItemTemplate>
                    <span class="invitation"><a href="/companyhome/post.aspx?pn=<%# Eval("CompanyPName") %>&amp;id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a>
                    <a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPName") %>"><%# Eval("CompanyName") %></a> <%# BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(Eval("Status")) %> <%# Eval("AddTime") %> <%# Eval("CompanyMsg") %></span>
                    <asp:LinkButton ID="btn_agree" runat="server" CommandName="_Agree" CommandArgument='<%# Eval("ID") %>' Text="接受面试" />
                    <asp:LinkButton ID="btn_reject" runat="server" CommandName="_Reject" CommandArgument='<%# Eval("ID") %>' Text="拒绝邀请" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有面试邀请</asp:Panel>
</asp:Content>
