<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PeymanDarJaryan_Management.aspx.cs" Inherits="ProjectManagementInformationSystem.PeymanDarJaryan_Management" %>
<!DOCTYPE html>
<html dir="rtl">
<head>
    <meta charset="utf-8" />
    <title>پیمان در جریان</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txtYear" runat="server" />
        <asp:Button ID="BtnImport" runat="server" Text="بارگذاری" OnClick="BtnImport_Click" />
        <div id="ResultContainer" runat="server">
            <asp:Table ID="ProgressTable" runat="server" />
        </div>
        <asp:TextBox ID="txtTitle" runat="server" />
        <asp:Button ID="btnSave" runat="server" Text="ثبت" OnClick="btnSave_Click" />
        <asp:DropDownList ID="dpRepItems" runat="server" />
        <asp:Button ID="btnFilter" runat="server" Text="فیلتر" OnClick="btnFilter_Click" />
        <asp:ListBox ID="TitleList" runat="server" />
    </form>
</body>
</html>
