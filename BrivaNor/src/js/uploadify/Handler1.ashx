<%@ WebHandler Language="C#" CodeBehind="Handler1.ashx.cs" Class="BrivaNor.js.uploadify.Handler1" %>
