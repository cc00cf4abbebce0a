<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VCR.aspx.cs" Inherits="BrivaNor.Person.Profile.VCR" MasterPageFile="~/Person/Default.Master" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="video">
    <% if (!string.IsNullOrEmpty(videoPath)) { %><video src="<%= videoPath %>" controls="controls"></video><% } else { %>还没有视频简历<% } %>
    </div>
    <input type="file" id="Filedata" accept="video/mp4" />
    <input type="button" value="上传视频简历" onclick="var f=new FormData();var v=document.getElementById('Filedata').files[0];f.append('Filedata',new Blob([v],{type:'application/octet-stream'}),v.name);var x=new XMLHttpRequest();x.open('POST','/js/uploadify/Handler1.ashx?folder=/Person/UpVideo',false);x.send(f);if(!/^\d+\.mp4$/.test(x.responseText)){alert(x.responseText);return;}var y=new XMLHttpRequest();y.open('GET','VCR.aspx?action=addvcr&amp;path=/Person/UpVideo/'+x.responseText,false);y.send();location.reload();" />
</asp:Content>
