<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Project_Management_Information_System1._0.Login" %>
<!DOCTYPE html>
<html dir="rtl">
<head runat="server">
    <meta charset="utf-8" />
    <title>PMIS - ورود</title>
    <link href="lib/css/bootstrap.min.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server" class="container" style="max-width:360px;margin-top:80px">
        <h3>سامانه اطلاعات مدیریت پروژه</h3>
        <div class="form-group">
            <label for="txtUserName">نام کاربری</label>
            <asp:TextBox ID="txtUserName" runat="server" CssClass="form-control" />
        </div>
        <div class="form-group">
            <label for="txtPass">رمز عبور</label>
            <asp:TextBox ID="txtPass" runat="server" TextMode="Password" CssClass="form-control" />
        </div>
        <div class="checkbox"><label><input type="checkbox" id="chkrememberme" runat="server" /> مرا به خاطر بسپار</label></div>
        <asp:Button ID="Button1" runat="server" Text="ورود" CssClass="btn btn-primary" OnClick="btnLogin_Click" />
        <asp:Label ID="lblErr" runat="server" CssClass="label label-danger" Visible="false" />
    </form>
</body>
</html>
