<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Department.aspx.cs" Inherits="BrivaNor.M.Company.Settings.Department" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div>部门名称 <asp:TextBox ID="t_name" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="t_name" ErrorMessage="请填写部门名称" Display="Dynamic" ValidationGroup="add" />
            <asp:Button ID="btn_add" runat="server" Text="添加部门" OnClick="btn_add_Click" ValidationGroup="add" /></div>
            <asp:Panel ID="Panel_data" runat="server">
            <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <%# Eval("DepartmentName") %> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %>
                            <asp:LinkButton ID="lb_edit" runat="server" Text="修改" CommandName="_Edit" CommandArgument='<%# Eval("ID") %>' CausesValidation="false" />
                            <asp:LinkButton ID="lb_delete" runat="server" Text="删除" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' CausesValidation="false" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="t_Name" runat="server" Text='<%# Eval("DepartmentName") %>' />
                            <asp:LinkButton ID="lb_save" runat="server" Text="保存" CommandName="_Save" CommandArgument='<%# Eval("ID") %>' CausesValidation="false" />
                            <asp:LinkButton ID="lb_cancel" runat="server" Text="取消" CommandName="_Cancel" CommandArgument='<%# Eval("ID") %>' CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <cc1:MobilePager ID="Pager1" runat="server" />
            </asp:Panel>
            <asp:Panel ID="Panel_nodata" runat="server">还没有部门</asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>
        </ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
