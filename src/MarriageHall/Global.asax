<%@ Application Codebehind="Global.asax.cs" Inherits="MarriageHall.MvcApplication" Language="C#" %>
