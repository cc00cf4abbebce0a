<%@ WebService Language="C#" CodeBehind="WebService2.asmx.cs" Class="BrivaNor.Admin.WebService2" %>
