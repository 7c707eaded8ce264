<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Debt_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.Debt_Management" %>
<!DOCTYPE html>
<html dir="rtl">
<head>
    <meta charset="utf-8" />
    <title>بدهی ها</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="بارگذاری" OnClick="Button1_Click" />
    </form>
</body>
</html>
