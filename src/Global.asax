<%@ Application Codebehind="Global.asax.cs" Inherits="Norvedex.Erp.Construcao.OperacoesFinanceiras.Api.WebApiApplication" Language="C#" %>
