<%@ WebHandler Language="C#" CodeBehind="Handler1.ashx.cs" Class="BrivaNor.HTML.IndexTemplate._4.Handler1" %>
