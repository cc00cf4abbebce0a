<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Department.aspx.cs" Inherits="BrivaNor.Company.Settings.Department" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Account/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>部门管理</h3>
    部门名称：<asp:TextBox ID="t_name" runat="server" />
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="添加部门" OnClick="btn_save_Click1" />
    <asp:Panel ID="Panel_data" runat="server">
        <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="部门名称">
                    <ItemTemplate><%# Eval("DepartmentName") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="t_Name" runat="server" Text='<%# Eval("DepartmentName") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="添加时间">
                    <ItemTemplate><%# Eval("AddTime", "{0:yyyy-MM-dd}") %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:LinkButton ID="lb_edit" runat="server" CommandName="_Edit" CommandArgument='<%# Eval("ID") %>' Text="修改" />
                        <asp:LinkButton ID="lb_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" />
                    </ItemTemplate>
                    <EditItemTemplate>
                        <asp:LinkButton ID="lb_save" runat="server" CommandName="_Save" CommandArgument='<%# Eval("ID") %>' Text="保存" />
                        <asp:LinkButton ID="lb_cancel" runat="server" CommandName="_Cancel" CommandArgument='<%# Eval("ID") %>' Text="取消" />
                    </EditItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有部门。</asp:Panel>
</asp:Content>
