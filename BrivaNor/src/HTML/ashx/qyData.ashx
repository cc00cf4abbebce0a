<%@ WebHandler Language="C#" CodeBehind="qyData.ashx.cs" Class="BrivaNor.HTML.ashx.qyData" %>
