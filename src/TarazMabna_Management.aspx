<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TarazMabna_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.TarazMabna_Management" %>
<!DOCTYPE html>
<html dir="rtl">
<head>
    <meta charset="utf-8" />
    <title>تراز مبنا</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:FileUpload ID="fu1" runat="server" />
        <asp:Button ID="btnLoad" runat="server" Text="بارگذاری" OnClick="btnLoad_Click" />
    </form>
</body>
</html>
