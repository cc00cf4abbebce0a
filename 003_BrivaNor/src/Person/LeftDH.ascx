<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LeftDH.ascx.cs" Inherits="BrivaNor.Person.LeftDH" %>

<div>
<%= session %>
<%= session_id %>
</div>
