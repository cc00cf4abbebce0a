<%@ WebHandler Language="C#" CodeBehind="saveData.ashx.cs" Class="BrivaNor.HTML.ashx.saveData" %>
