<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Financial_Resources_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.Financial_Resources_Management" %>
<!DOCTYPE html>
<html dir="rtl">
<head runat="server">
    <meta charset="utf-8" />
    <title>PMIS - منابع مالی</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="Button" OnClick="Button1_Click" />
    </form>
</body>
</html>
