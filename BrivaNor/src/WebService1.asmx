<%@ WebService Language="C#" CodeBehind="WebService1.cs" Class="BrivaNor.WebService1" %>
