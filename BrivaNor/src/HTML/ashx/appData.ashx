<%@ WebHandler Language="C#" CodeBehind="appData.ashx.cs" Class="BrivaNor.HTML.ashx.appData" %>
