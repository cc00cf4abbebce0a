<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Invitation.aspx.cs" Inherits="BrivaNor.M.Person.Job.Invitation" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <a href="/m/post/details.aspx?pn=<%# Eval("CompanyPName") %>&id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a>
                    <a href="/m/post/company.aspx?pn=<%# Eval("CompanyPName") %>"><%# Eval("CompanyName") %></a>
                    <%# Eval("AddTime", "{0:yyyy-MM-dd}") %> <%# BrivaNor.BLL.CommonFunction.Data.EnumHelper.GetEnumDescription(Eval("Status")) %> <%# Eval("CompanyMsg") %>
                    <asp:Button ID="btn_agree" runat="server" Text="接受" CommandName="_Agree" CommandArgument='<%# Eval("ID") %>' />
                    <asp:Button ID="btn_reject" runat="server" Text="拒绝" CommandName="_Reject" CommandArgument='<%# Eval("ID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有面试邀请</asp:Panel>
</asp:Content>
