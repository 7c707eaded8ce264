<%@ Page Title="Statements" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="Statement_M.aspx.cs" Inherits="Project_Management_Information_System1._0.Statement_M" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <script src="lib/Chart1.min.js"></script>
</div>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div dir="ltr">
    <div class="panel panel-default">
        <div class="panel-heading">Statements <button id="btnaddnewstatement" runat="server" onserverclick="btnaddnewstatement_Click" class="btn btn-default btn-sm">New</button></div>
        <table class="table table-bordered" id="tblList">
            <tr><th>No.</th><th>Status</th><th>Stage date</th><th>Statement date</th><th></th></tr>
            <%= STMListContent %>
        </table>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading" onclick="TToggle('ifa01','pb01')"><span id="ifa01" class="fa fa-chevron-down"></span> Statement</div>
        <div class="panel-body" id="pb01" style="display:none">
            No. <input id="txtSNumber" runat="server" type="text" /> Date <input id="txtEDate" runat="server" type="text" />
            <table class="table table-bordered">
                <tr><th>Stage</th><th>Number</th><th>Date</th><th>Rial</th><th>Euro</th><th>Rial (cumulative)</th><th>Euro (cumulative)</th></tr>
                <tr><td>In progress</td><td><input id="txtIP_N" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtIP_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Sent to consultant</td><td><input id="txtCS_N" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtCS_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Confirmed by consultant</td><td><input id="txtCC_N" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtCC_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Confirmed by employer</td><td><input id="txtTC_N" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Date1" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Rial1" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Euro1" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Rial_C" runat="server" type="text" class="form-control" /></td><td><input id="txtTC_Euro_C" runat="server" type="text" class="form-control" /></td></tr>
            </table>
            <table class="table table-bordered">
                <tr><th>Deduction</th><th>Rial</th><th>Euro</th></tr>
                <tr><td>Received</td><td><input id="txtPaidRial" runat="server" type="text" class="form-control" /></td><td><input id="txtPaidEuro" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Insurance</td><td><input id="txtInsuranceRial" runat="server" type="text" class="form-control" /></td><td><input id="txtInsuranceEuro" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Tax</td><td><input id="txtTaxRial" runat="server" type="text" class="form-control" /></td><td><input id="txtTaxEuro" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Good performance</td><td><input id="txtGPerformanceRial" runat="server" type="text" class="form-control" /></td><td><input id="txtGPerformanceEuro" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Prepayment</td><td><input id="txtPreReceivedRial" runat="server" type="text" class="form-control" /></td><td><input id="txtPreReceivedEuro" runat="server" type="text" class="form-control" /></td></tr>
                <tr><td>Resolution</td><td><input id="txtResolutionRial" runat="server" type="text" class="form-control" /></td><td><input id="txtResolutionEuro" runat="server" type="text" class="form-control" /></td></tr>
            </table>
            <button id="btnSave" runat="server" onserverclick="btnSave_Click" class="btn btn-primary">Save</button>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading" onclick="TToggle('ifa02','pb02')"><span id="ifa02" class="fa fa-chevron-down"></span> Report</div>
        <div class="panel-body" id="pb02" style="display:none">
            <table class="table table-bordered" id="tblReport">
                <tr><th>Latest</th><th>Statement</th><th>Number</th><th>Date</th><th>Rial</th><th>Euro</th><th>Rial (cumulative)</th><th>Euro (cumulative)</th></tr>
                <tr><td>In progress</td><td><span id="txtIPC" runat="server"></span></td><td><span id="txtIPN" runat="server"></span></td><td><span id="txtIPD" runat="server"></span></td><td><span id="txtIPR" runat="server"></span></td><td><span id="txtIPE" runat="server"></span></td><td></td><td></td></tr>
                <tr><td>Sent to consultant</td><td><span id="txtCSC" runat="server"></span></td><td><span id="txtCSN" runat="server"></span></td><td><span id="txtCSD" runat="server"></span></td><td><span id="txtCSR" runat="server"></span></td><td><span id="txtCSE" runat="server"></span></td><td><span id="txtCClaimRial" runat="server"></span></td><td><span id="txtCClaimEuro" runat="server"></span></td></tr>
                <tr><td>Confirmed by consultant</td><td><span id="txtCCC" runat="server"></span></td><td><span id="txtCCN" runat="server"></span></td><td><span id="txtCCD" runat="server"></span></td><td><span id="txtCCR" runat="server"></span></td><td><span id="txtCCE" runat="server"></span></td><td><span id="txtCConConfirmRial" runat="server"></span></td><td><span id="txtCConConfirmEuro" runat="server"></span></td></tr>
                <tr><td>Confirmed by employer</td><td><span id="txtTCC" runat="server"></span></td><td><span id="txtTCN" runat="server"></span></td><td><span id="txtTCD" runat="server"></span></td><td><span id="txtTCR" runat="server"></span></td><td><span id="txtTCE" runat="server"></span></td><td><span id="txtCTMConfirmRial" runat="server"></span></td><td><span id="txtCTMConfirmEuro" runat="server"></span></td></tr>
            </table>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-body">
            From <asp:DropDownList ID="dpStdFrom" runat="server"></asp:DropDownList> To <asp:DropDownList ID="dpStdTo" runat="server"></asp:DropDownList>
            <button id="btnStdDo" runat="server" onserverclick="btnStdDo_Click" class="btn btn-default">Show</button>
            <%= NavContent %>
            <canvas id="canvasSTRC" width="600" height="300"></canvas> <canvas id="canvasSTRP" width="600" height="300"></canvas>
            <canvas id="canvasSTEC" width="600" height="300"></canvas> <canvas id="canvasSTEP" width="600" height="300"></canvas>
        </div>
    </div>
</div>
</asp:Content>
