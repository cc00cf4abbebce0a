<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_PostList.ascx.cs" Inherits="BrivaNor.Company.Post.UC_PostList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField HeaderText="职位">
                <ItemTemplate><a href="/companyhome/post.aspx?pn=<%# Eval("CompanyPName") %>&amp;id=<%# Eval("PostID") %>" target="_blank"><%# Eval("PostName") %></a> (<%# Eval("Bumen") %>, <%# Eval("FromCityName") %>)</ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="发布时间">
                <ItemTemplate><%# Eval("AddTime", "{0:yyyy-MM-dd}") %> 至 <%# Eval("OverTime", "{0:yyyy-MM-dd}") %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate><%# (bool)Eval("IsActive") ? "发布中" : "已暂停" %> <%# Eval("Urgent") %> <%# Eval("Hot") %> <%# Eval("Height") %></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="LookCount" HeaderText="浏览" />
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <a href="/company/post/edit.aspx?id=<%# Eval("PostID") %>">修改</a>
                    <asp:LinkButton ID="lb_publish" runat="server" CommandName="_Publish" CommandArgument='<%# Eval("PostID") %>' Text="发布" />
                    <asp:LinkButton ID="lb_stop" runat="server" CommandName="_Stop" CommandArgument='<%# Eval("PostID") %>' Text="暂停" Visible='<%# Eval("IsActive") %>' />
                    <asp:LinkButton ID="lb_refresh" runat="server" CommandName="_ReFresh" CommandArgument='<%# Eval("PostID") %>' Text="刷新" />
                    <asp:LinkButton ID="lb_urgent" runat="server" CommandName="_Apply_UrgentJob" CommandArgument='<%# Eval("PostID") %>' Text="申请急聘" Visible='<%# Eval("CanApplyUrgentJob") %>' />
                    <asp:LinkButton ID="lb_hot" runat="server" CommandName="_Apply_HotJob" CommandArgument='<%# Eval("PostID") %>' Text="申请热门" Visible='<%# Eval("CanApplyHotJob") %>' />
                    <asp:LinkButton ID="lb_height" runat="server" CommandName="_Apply_HeightJob" CommandArgument='<%# Eval("PostID") %>' Text="申请高薪" Visible='<%# Eval("CanApplyHeightJob") %>' />
                    <asp:LinkButton ID="lb_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("PostID") %>' Text="删除" OnClientClick="return confirm('确定删除？');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:Pager ID="Pager1" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">还没有职位，<a href="/company/post/add.aspx">发布职位</a></asp:Panel>
