<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_PostList.ascx.cs" Inherits="BrivaNor.M.Company.Post.UC_PostList" %>
<%@ Register Assembly="BrivaNor.BLL" Namespace="BrivaNor.BLL.Ctrls" TagPrefix="cc1" %>

<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
<asp:Panel ID="Panel_data" runat="server">
    <asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <a href="/m/company/post/edit.aspx?id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a>
                    <%# Eval("Bumen") %> <%# Eval("FromCityName") %> 浏览 <%# Eval("LookCount") %> <%# Eval("OverTime", "{0:yyyy-MM-dd}") %> <%# Eval("Urgent") %> <%# Eval("Height") %> <%# Eval("Hot") %> <%# (bool)Eval("IsActive") ? "招聘中" : "已暂停" %>
                    <asp:Button ID="btn_refresh" runat="server" Text="刷新" CommandName="_ReFresh" CommandArgument='<%# Eval("PostID") %>' />
                    <asp:Button ID="btn_publish" runat="server" Text="发布" CommandName="_Publish" CommandArgument='<%# Eval("PostID") %>' />
                    <asp:Button ID="btn_stop" runat="server" Text="暂停" CommandName="_Stop" CommandArgument='<%# Eval("PostID") %>' />
                    <asp:Button ID="btn_urgent" runat="server" Text="申请紧急" CommandName="_Apply_UrgentJob" CommandArgument='<%# Eval("PostID") %>' />
                    <asp:Button ID="btn_height" runat="server" Text="申请高薪" CommandName="_Apply_HeightJob" CommandArgument='<%# Eval("PostID") %>' />
                    <asp:Button ID="btn_hot" runat="server" Text="申请热门" CommandName="_Apply_HotJob" CommandArgument='<%# Eval("PostID") %>' />
                    <asp:Button ID="btn_delete" runat="server" Text="删除" CommandName="_Delete" CommandArgument='<%# Eval("PostID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <cc1:MobilePager ID="Pager1" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">还没有职位 <a href="/m/company/post/add.aspx">发布职位</a></asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdateProgress ID="UpdateProgress1" runat="server">
    <ProgressTemplate>
    </ProgressTemplate>
</asp:UpdateProgress>
