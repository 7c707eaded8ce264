<%@ Page Title="Testing" Language="C#" MasterPageFile="~/Class.Master" AutoEventWireup="true" CodeBehind="Testing.aspx.cs" Inherits="Project_Management_Information_System1._0.Testing" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Testing</h2>
</asp:Content>
