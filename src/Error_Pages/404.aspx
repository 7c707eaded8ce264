<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="404.aspx.cs" Inherits="Project_Management_Information_System1._0.Error_Pages._404" %>
<!DOCTYPE html>
<html dir="rtl">
<head runat="server">
    <meta charset="utf-8" />
    <title>404</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>404</h1>
        <p>صفحه مورد نظر یافت نشد.</p>
        <a href="../DashBoard.aspx">بازگشت</a>
    </form>
</body>
</html>
