<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Job_List_Template2.ascx.cs" Inherits="BrivaNor.M.PersonDH.UC.Job_List_Template2" %>

<asp:Panel ID="Panel_data" runat="server">
<asp:Repeater ID="rp_jobs" runat="server">
    <ItemTemplate>
        <div><a href="/m/post/details.aspx?pn=<%# Eval("CompanyPname") %>&id=<%# Eval("PostID") %>"><%# Eval("PostName") %></a>
            <%# Eval("CompanyName") %> <%# Eval("FromCityName") %> <%# Eval("Salary") %> <%# Eval("gzyear") %> <%# Eval("AddTime", "{0:yyyy-MM-dd}") %></div>
    </ItemTemplate>
</asp:Repeater>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">暂无职位</asp:Panel>
