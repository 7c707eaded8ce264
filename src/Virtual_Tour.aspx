<%@ Page Title="تور مجازی" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="Virtual_Tour.aspx.cs" Inherits="Project_Management_Information_System1._0.Virtual_Tour" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <img id="imgMap" runat="server" alt="" />
</asp:Content>
