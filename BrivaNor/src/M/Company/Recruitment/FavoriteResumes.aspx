<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../Person/Recruitment/FavoriteResumes.aspx.cs" Inherits="BrivaNor.M.Person.Recruitment.FavoriteResumes" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <a href="/m/personhome/resume.aspx?id=<%# Eval("WillJobID") %>"><%# Eval("PersonName") %></a> <%# Eval("PostName") %> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %> <%# Eval("Status") %>
                    <asp:Button ID="btn_delete" runat="server" Text="删除" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">没有收藏的简历</asp:Panel>
</asp:Content>
