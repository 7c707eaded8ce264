<%@ Page Title="تعدیل" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="Statement_J.aspx.cs" Inherits="Project_Management_Information_System1._0.Statement_J" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script src="lib/Chart1.min.js"></script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="panel panel-default">
        <div class="panel-heading">تعدیل ها <button id="btnaddnewstatement" runat="server" onserverclick="btnaddnewstatement_Click" class="btn btn-default btn-sm">جدید</button></div>
        <table class="table table-bordered" id="tblList">
            <tr><th>شماره</th><th>وضعیت</th><th>تاریخ مرحله</th><th>تاریخ صورت وضعیت</th><th></th></tr>
            <%= STMListContent %>
        </table>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading" onclick="TToggle('ifa01','pb01')"><span id="ifa01" class="fa fa-chevron-down"></span> تعدیل</div>
        <div class="panel-body" id="pb01" style="display:none">
            شماره <input id="txtSNumber" runat="server" type="text" /> تاریخ <input id="txtEDate" runat="server" type="text" />
            <table class="table table-bordered">
                <tr><th>مرحله</th><th>شماره</th><th>تاریخ</th><th>ریالی</th><th>ارزی</th><th>ریالی (تجمعی)</th><th>ارزی (تجمعی)</th></tr>
                <tr><td>در دست تهیه</td><td><input id="txtIP_N" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>ارسالی به مشاور</td><td><input id="txtCS_N" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>تائید مشاور</td><td><input id="txtCC_N" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>تائید کارفرما</td><td><input id="txtTC_N" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
            </table>
            <button id="btnSave1" runat="server" onserverclick="btnSave1_Click" class="btn btn-primary">ثبت</button>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading" onclick="TToggle('ifa02','pb02')"><span id="ifa02" class="fa fa-chevron-down"></span> گزارش</div>
        <div class="panel-body" id="pb02" style="display:none">
            <table class="table table-bordered" id="tblReport">
                <tr><th>آخرین</th><th>تعدیل</th><th>شماره</th><th>تاریخ</th><th>ریالی</th><th>ارزی</th><th>ریالی (تجمعی)</th><th>ارزی (تجمعی)</th></tr>
                <tr><td>در دست تهیه</td><td><span id="txtIPC" runat="server"></span></td><td><span id="txtIPN" runat="server"></span></td><td><span id="txtIPD" runat="server"></span></td><td><span id="txtIPR" runat="server"></span></td><td><span id="txtIPE" runat="server"></span></td><td></td><td></td></tr>
                <tr><td>ارسالی به مشاور</td><td><span id="txtCSC" runat="server"></span></td><td><span id="txtCSN" runat="server"></span></td><td><span id="txtCSD" runat="server"></span></td><td><span id="txtCSR" runat="server"></span></td><td><span id="txtCSE" runat="server"></span></td><td><span id="txtCClaimRial" runat="server"></span></td><td><span id="txtCClaimEuro" runat="server"></span></td></tr>
                <tr><td>تائید مشاور</td><td><span id="txtCCC" runat="server"></span></td><td><span id="txtCCN" runat="server"></span></td><td><span id="txtCCD" runat="server"></span></td><td><span id="txtCCR" runat="server"></span></td><td><span id="txtCCE" runat="server"></span></td><td><span id="txtCConConfirmRial" runat="server"></span></td><td><span id="txtCConConfirmEuro" runat="server"></span></td></tr>
                <tr><td>تائید کارفرما</td><td><span id="txtTCC" runat="server"></span></td><td><span id="txtTCN" runat="server"></span></td><td><span id="txtTCD" runat="server"></span></td><td><span id="txtTCR" runat="server"></span></td><td><span id="txtTCE" runat="server"></span></td><td><span id="txtCTMConfirmRial" runat="server"></span></td><td><span id="txtCTMConfirmEuro" runat="server"></span></td></tr>
            </table>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-body">
            از <asp:DropDownList ID="dpStdFrom" runat="server"></asp:DropDownList> تا <asp:DropDownList ID="dpStdTo" runat="server"></asp:DropDownList>
            <button id="btnStdDo" runat="server" onserverclick="btnStdDo_Click" class="btn btn-default">نمایش</button>
            <%= NavContent %>
            <canvas id="canvasSTRC" width="600" height="300"></canvas> <canvas id="canvasSTRP" width="600" height="300"></canvas>
        </div>
    </div>
</asp:Content>
