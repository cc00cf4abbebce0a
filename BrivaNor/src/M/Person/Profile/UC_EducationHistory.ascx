<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UC_EducationHistory.ascx.cs" Inherits="BrivaNor.M.Person.Profile.UC_EducationHistory" %>
<%@ Register Src="~/M/UC/Ctrls/DropDownList.ascx" TagPrefix="uc" TagName="DropDownList" %>

<asp:Panel ID="Panel_data" runat="server">
<asp:GridView ID="ItemList" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="ItemList_RowCommand" OnRowDataBound="ItemList_RowDataBound">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate>
                <%# Eval("StartDate") %> - <%# Eval("EndDate") %> <%# Eval("SchoolName") %> <%# Eval("EducationTypeName") %> <%# Eval("Profession") %>
                <asp:Button ID="btn_edit" runat="server" Text="修改" CommandName="_Edit" CommandArgument='<%# Eval("ID") %>' />
                <asp:Button ID="btn_delete" runat="server" Text="删除" CommandName="_Delete" CommandArgument='<%# Eval("ID") %>' />
            </ItemTemplate>
            <EditItemTemplate>
                <div>开始 <asp:TextBox ID="t_from" runat="server" Text='<%# Eval("StartDate") %>' /> 结束 <asp:TextBox ID="t_to" runat="server" Text='<%# Eval("EndDate") %>' /></div>
                <div>学校 <asp:TextBox ID="t_school_name" runat="server" Text='<%# Eval("SchoolName") %>' /></div>
                <div>专业 <asp:TextBox ID="t_Profession" runat="server" Text='<%# Eval("Profession") %>' /></div>
                <asp:Label ID="l_EducationType" runat="server" Text='<%# Eval("EducationType") %>' Visible="false" />
                <uc:DropDownList ID="ddl_edu" runat="server" Title="学历" />
                <asp:Button ID="btn_save" runat="server" Text="保存" CommandName="_Save" CommandArgument='<%# Eval("ID") %>' />
                <asp:Button ID="btn_cancel" runat="server" Text="取消" CommandName="_Cancel" CausesValidation="false" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
</asp:Panel>
<asp:Panel ID="Panel_nodata" runat="server">还没有填写教育经历</asp:Panel>
<asp:Button ID="btn_add" runat="server" Text="添加教育经历" OnClick="btn_add_Click" CausesValidation="false" />
<asp:HyperLink ID="btn_next_step" runat="server" Text="下一步" />
