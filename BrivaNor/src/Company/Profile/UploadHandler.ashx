<%@ WebHandler Language="C#" CodeBehind="UploadHandler.ashx.cs" Class="BrivaNor.Company.Profile.UploadHandler" %>
