<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PopDivSelecter.ascx.cs" Inherits="BrivaNor.UC.Ctrls.PopDivSelecter" %>
<script type="text/javascript" src="/js/popdivselecter.js"></script>
<div class="uc_popdiv" style="width:<%= Width %>px">
    <a class="uc_popdiv_open" href="/Ajax/js_selecter_dic_items.aspx?t=<%= (int)DictionaryType %>&amp;m=<%= ViewType == BrivaNor.UC.Ctrls.PopDivSelecterViewType.Flat ? 1 : 0 %>&amp;r=<%= MaxSelectedItemsNum == 1 ? 1 : 0 %>" title="<%= PopDivTitle %>" data-max="<%= MaxSelectedItemsNum %>" onclick="return PopDivSelecter_Open(this)"><%= DefaultText %></a>
    <span class="uc_popdiv_tip"><%= TipMessage %></span>
    <asp:TextBox ID="hd_Value" runat="server" style="display:none" />
    <asp:TextBox ID="hd_Text" runat="server" style="display:none" />
</div>
