<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FavoriteResumes.aspx.cs" Inherits="BrivaNor.Company.Recruitment.FavoriteResumes" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>收藏的简历</h3>
    <asp:Panel ID="Panel_data" runat="server">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="求职者"><ItemTemplate><a href="/personhome/resume.aspx?id=<%# Eval("WillJobID") %>" target="_blank"><%# Eval("PersonName") %></a></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="AddTime" HeaderText="收藏时间" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:TemplateField HeaderText="操作"><ItemTemplate>
                    <asp:LinkButton ID="lb_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" />
                </ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有收藏简历。</asp:Panel>
</asp:Content>
