<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CBS_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.CBS_Management" %>
<!DOCTYPE html>
<html dir="rtl">
<head runat="server">
    <meta charset="utf-8" />
    <title>CBS</title>
    <link href="lib/css/bootstrap.min.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server" class="container-fluid">
        <div class="row">
            <div class="col-md-5"><asp:ListBox ID="lstItems" runat="server" CssClass="form-control" Rows="20" /></div>
            <div class="col-md-5"><asp:ListBox ID="lstFin" runat="server" CssClass="form-control" Rows="20" /></div>
            <div class="col-md-2"><asp:TreeView ID="TV1" runat="server" /></div>
        </div>
        <asp:Button ID="btnload" runat="server" Text="بارگذاری" CssClass="btn btn-default" OnClick="btnload_Click" />
        <asp:Button ID="btnSave" runat="server" Text="ثبت" CssClass="btn btn-primary" OnClick="btnSave_Click" />
        <asp:Label ID="lblerr" runat="server" />
    </form>
</body>
</html>
