<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Person.Soldaria.Default" MasterPageFile="~/Person/Default.Master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField HeaderText="看过我简历的企业">
                <ItemTemplate>
                    <span class="soldaria"><a href="/companyhome/company.aspx?pn=<%# Eval("CompanyPName") %>"><%# Eval("CompanyName") %></a> <%# Eval("AddTime") %></span>
                    <asp:LinkButton ID="btn_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有企业查看过你的简历</asp:Panel>
</asp:Content>
