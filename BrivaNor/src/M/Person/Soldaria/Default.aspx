<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Person.Soldaria.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <a href="/m/post/company.aspx?pn=<%# Eval("CompanyPName") %>"><%# Eval("CompanyName") %></a> <%# Eval("AddTime", "{0:yyyy-MM-dd HH:mm}") %>
                    <asp:Button ID="btn_delete" runat="server" Text="删除" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有通知</asp:Panel>
</asp:Content>
