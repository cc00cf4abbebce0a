<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_PostList.ascx.cs" Inherits="BrivaNor.Company.Hunter.UC_PostList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<p><a href="/company/hunter/add.aspx">委托新职位</a></p>
<asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:BoundField DataField="PostName" HeaderText="职位" />
            <asp:BoundField DataField="PersonNum" HeaderText="人数" />
            <asp:BoundField DataField="WorkCity" HeaderText="工作地区" />
            <asp:BoundField DataField="Education" HeaderText="学历" />
            <asp:BoundField DataField="AddTime" HeaderText="委托时间" DataFormatString="{0:yyyy-MM-dd}" />
            <asp:TemplateField HeaderText="操作"><ItemTemplate>
                <a href="/company/hunter/edit.aspx?id=<%# Eval("Hunter_Post_ID") %>">修改</a>
                <asp:LinkButton ID="lb_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("Hunter_Post_ID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" />
            </ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:Pager ID="Pager1" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">还没有委托职位。</asp:Panel>
