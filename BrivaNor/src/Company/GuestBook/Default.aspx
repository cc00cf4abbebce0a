<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.Company.GuestBook.Default" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Recruitment/Menu.ascx" TagPrefix="uc" TagName="Menu" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>留言管理</h3>
    <p><asp:Label ID="l_Status" runat="server" />
        <asp:Button ID="btn_open" runat="server" Text="启用留言簿" OnClick="btn_open_Click" />
        <asp:Button ID="btn_close" runat="server" Text="关闭留言簿" OnClick="btn_close_Click" /></p>
    <asp:Panel ID="Panel_data" runat="server">
        <asp:Repeater ID="rp_Data" runat="server">
            <ItemTemplate>
                <div class="guestbook">
                    <p><%# Eval("PersonTrueName") %> 对职位“<%# Eval("PostName") %>”留言：<%# Eval("NeiRong") %></p>
                    <p>回复：<%# Eval("HuiFu") %> <a href="reply.aspx?id=<%# Eval("ID") %>">回复</a></p>
                </div>
            </ItemTemplate>
        </asp:Repeater>
        <cc1:Pager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有留言。</asp:Panel>
</asp:Content>
