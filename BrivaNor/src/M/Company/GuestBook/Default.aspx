<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BrivaNor.M.Company.GuestBook.Default" MasterPageFile="~/M/MasterPage/Site.master" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div>留言簿 <asp:Label ID="l_Status" runat="server" />
    <asp:Button ID="btn_open" runat="server" Text="启用" OnClick="btn_open_Click" />
    <asp:Button ID="btn_close" runat="server" Text="关闭" OnClick="btn_close_Click" /></div>
    <asp:Panel ID="Panel_data" runat="server">
    <asp:Repeater ID="rp_Data" runat="server">
        <ItemTemplate>
            <div><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("PersonTrueName"))) %> <%# Eval("PostName") %> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %>
                <div>问：<%# HttpUtility.HtmlEncode(Convert.ToString(Eval("NeiRong"))) %></div>
                <div>答：<%# Eval("HuiFu") %> <a href="/m/company/guestbook/reply.aspx?id=<%# Eval("ID") %>">回复</a></div></div>
        </ItemTemplate>
    </asp:Repeater>
    <cc1:MobilePager ID="Pager1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="Panel_nodata" runat="server">还没有留言</asp:Panel>
</asp:Content>
