<%@ Page Title="تراز جاری" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="TarazJari_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.TarazJari_Management" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="lblErr" runat="server" visible="false"></div>
    <div class="panel panel-default">
        <div class="panel-heading" onclick="TToggle('ifa01','pb01');">بارگذاری تراز <span id="ifa01" class="fa fa-chevron-up"></span></div>
        <div class="panel-body" id="pb01">
            <input type="text" id="txtFileAddress" runat="server" class="form-control" placeholder="فایل" />
            <asp:FileUpload ID="fu1" runat="server" />
            <input type="text" id="txtSheetName" runat="server" class="form-control" placeholder="نام برگه" />
            <input type="text" id="txtDate" runat="server" class="form-control" placeholder="yyyy/MM/dd" />
            <button id="btnLoadSave" runat="server" class="btn btn-primary" onserverclick="btnLoadSave_Click">ثبت</button>
        </div>
    </div>
    <table class="table table-bordered" id="tblTJ">
        <thead><tr><th>#</th><th>تراز</th><th></th><th></th></tr></thead>
        <tbody><%= TJContent %></tbody>
    </table>
</asp:Content>
