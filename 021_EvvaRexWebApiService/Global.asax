<%@ Application Codebehind="Global.asax.cs" Inherits="EvvaRex.WebApi.Service.WebApiApplication" Language="C#" %>
