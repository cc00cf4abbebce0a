<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_EducationHistory.ascx.cs" Inherits="BrivaNor.Person.Profile.UC_EducationHistory" %>
<%@ Register Src="~/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Panel ID="Panel_data" runat="server">
<asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" OnRowCommand="ItemList_RowCommand" OnDataBinding="ItemList_DataBinding" OnRowDataBound="ItemList_RowDataBound">
    <Columns>
        <asp:TemplateField HeaderText="教育经历">
            <ItemTemplate>
                <span class="edu"><%# Eval("StartDate") %> - <%# Eval("EndDate") %> <%# Eval("SchoolName") %> <%# Eval("Profession") %> <%# Eval("EducationTypeName") %></span>
                <asp:LinkButton ID="btn_edit" runat="server" CommandName="_Edit" CommandArgument='<%# Eval("ID") %>' Text="修改" />
                <asp:LinkButton ID="btn_delete" runat="server" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' Text="删除" />
            </ItemTemplate>
            <EditItemTemplate>
                起止：<asp:TextBox ID="t_from" runat="server" Text='<%# Eval("StartDate") %>' /> - <asp:TextBox ID="t_to" runat="server" Text='<%# Eval("EndDate") %>' />
                学校：<asp:TextBox ID="t_school_name" runat="server" Text='<%# Eval("SchoolName") %>' />
                专业：<asp:TextBox ID="t_Profession" runat="server" Text='<%# Eval("Profession") %>' />
                学历：<uc:DropDownList ID="ddl_edu" runat="server" />
                <asp:Label ID="l_EducationType" runat="server" Text='<%# Eval("EducationType") %>' Visible="false" />
                <asp:LinkButton ID="btn_save" runat="server" CommandName="_Save" CommandArgument='<%# Eval("ID") %>' Text="保存" />
                <asp:LinkButton ID="btn_cancel" runat="server" CommandName="_Cancel" Text="取消" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">还没有教育经历</asp:Panel>
<asp:LinkButton ID="btn_add" runat="server" Text="添加教育经历" OnClick="btn_add_Click" />
