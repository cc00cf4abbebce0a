<%@ WebHandler Language="C#" CodeBehind="globla.ashx.cs" Class="BrivaNor.HTML.ashx.globla" %>
