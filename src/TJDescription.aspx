<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TJDescription.aspx.cs" Inherits="Project_Management_Information_System1._0.TJDescription" %>
<!DOCTYPE html>
<html dir="rtl">
<head>
    <meta charset="utf-8" />
    <title>تراز جاری</title>
    <link href="lib/css/bootstrap.min.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h4 id="TJDate"><%= TJDate %></h4>
        <table class="table table-bordered" id="tblTJDesc">
            <thead><tr><th>کد</th><th>عنوان</th><th>مانده بدهکار</th><th>مانده بستانکار</th></tr></thead>
            <tbody><%= TJDescContent %></tbody>
        </table>
    </form>
</body>
</html>
