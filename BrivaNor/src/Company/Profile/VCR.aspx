<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VCR.aspx.cs" Inherits="BrivaNor.Company.Profile.VCR" MasterPageFile="~/Company/Master.Master" %>
<%@ Register Src="~/Company/UserControls/Nav.ascx" TagPrefix="uc" TagName="Nav" %>
<%@ Register Src="~/Company/Profile/Menu.ascx" TagPrefix="uc" TagName="Menu" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:Nav ID="Nav2" runat="server" />
    <uc:Menu ID="Menu1" runat="server" />
    <h3>企业视频</h3>
    <asp:Panel ID="p_no_video" runat="server">您还没有企业视频。</asp:Panel>
    <asp:Panel ID="p_video" runat="server"><asp:Label ID="l_video" runat="server" /></asp:Panel>
    <p><asp:Label ID="l_video_status" runat="server" /></p>
    <p>视频地址：<asp:TextBox ID="t_VideoUrl" runat="server" />（留空则删除视频；上传的视频不超过<%= FlvSize2 %>M）</p>
    <p><input type="file" id="Filedata" accept=".flv" />
    <input type="button" value="上传企业视频" onclick="var f=new FormData();var v=document.getElementById('Filedata').files[0];f.append('Filedata',new Blob([v],{type:'application/octet-stream'}),v.name);var x=new XMLHttpRequest();x.open('POST','/Company/Profile/UploadHandler.ashx',false);x.send(f);if(x.responseText!='1'){alert('上传失败，请选择不超过<%= FlvSize2 %>M的flv视频');return;}location.reload();" /></p>
    <asp:ImageButton ID="btn_save" runat="server" AlternateText="保存" OnClick="btn_save_Click" />
</asp:Content>
