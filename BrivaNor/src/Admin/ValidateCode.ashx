<%@ WebHandler Language="C#" Class="BrivaNor.Code.ValidateCode" %>
