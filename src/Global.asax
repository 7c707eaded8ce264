<%@ Application Codebehind="Global.asax.cs" Inherits="Project_Management_Information_System1._0.Global" Language="C#" %>
