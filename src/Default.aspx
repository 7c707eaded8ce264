<%@ Page Title="PMIS" Language="C#" MasterPageFile="~/Class.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Project_Management_Information_System1._0.Default" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>سامانه اطلاعات مدیریت پروژه (PMIS)</h2>
    <a class="btn btn-primary" href="Login.aspx">ورود</a>
</asp:Content>
