<%@ Application Codebehind="Global.asax.cs" Inherits="test.MvcApplication" Language="C#" %>
