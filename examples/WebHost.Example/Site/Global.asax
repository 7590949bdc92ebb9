<%@ Application Inherits="WebHost.Example.Global" Language="C#" %>
