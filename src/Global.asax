<%@ Application Inherits="DrasaVex.MvcApplication" Language="C#" %>
