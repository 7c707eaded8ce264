<%@ Page Title="منابع انسانی" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="Human_Resource.aspx.cs" Inherits="Project_Management_Information_System1._0.Human_Resource" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa01" class="fa fa-chevron-up" onclick="TToggle('ifa01','pb01')"></span> گزارش ها</div>
        <div class="panel-body" id="pb01">
            <table class="table table-condensed" id="tblReports"><%= RPContent %></table>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa02" class="fa fa-chevron-up" onclick="TToggle('ifa02','pb02')"></span> گزارش جدید</div>
        <div class="panel-body" id="pb02">
            <div id="ControlContainer01" runat="server" class="form-inline">
                <span class="form-group">تاریخ <asp:TextBox ID="txtTDate" runat="server" CssClass="form-control" /></span>
                <span class="form-group">P1 <asp:TextBox ID="txtLine2" runat="server" CssClass="form-control" /></span>
                <span class="form-group">P2 <asp:TextBox ID="txtLine3" runat="server" CssClass="form-control" /></span>
                <span class="form-group">P3 <asp:TextBox ID="txtOtherP" runat="server" CssClass="form-control" /></span>
                <span class="form-group">رسمی <asp:TextBox ID="txtRasmi" runat="server" CssClass="form-control" /></span>
                <span class="form-group">قراردادی <asp:TextBox ID="txtGharardaadi" runat="server" CssClass="form-control" /></span>
                <span class="form-group">وظیفه <asp:TextBox ID="txtVazife" runat="server" CssClass="form-control" /></span>
                <span class="form-group">ساعتی <asp:TextBox ID="txtSaati" runat="server" CssClass="form-control" /></span>
                <span class="form-group">PhD <asp:TextBox ID="txtEdu_PhD" runat="server" CssClass="form-control" /></span>
                <span class="form-group">Master <asp:TextBox ID="txtEdu_Master" runat="server" CssClass="form-control" /></span>
                <span class="form-group">Bachelor <asp:TextBox ID="txtEdu_Bachelor" runat="server" CssClass="form-control" /></span>
                <span class="form-group">Diploma <asp:TextBox ID="txtEdu_Diploma" runat="server" CssClass="form-control" /></span>
                <span class="form-group">Cycle <asp:TextBox ID="txtEdu_Cycle" runat="server" CssClass="form-control" /></span>
            </div>
            <asp:Button ID="btnSave" runat="server" Text="ذخیره" CssClass="btn btn-primary" OnClick="btnSave_Click" />
        </div>
    </div>

    <h4>گزارش</h4>
    <asp:DropDownList ID="dpRPList1" runat="server" />
    <button id="btnMakeReport" runat="server" type="button" class="btn btn-default" onserverclick="btnMakeRep_Click">گزارش</button>
    <a id="btnGotoExcel1" runat="server" class="btn btn-default" onserverclick="btnGotoExcel1_Click">Excel</a>
    <div class="row">
        <div class="col-md-4">
            <table class="table table-bordered">
                <tr><td id="CLine2" runat="server">P1</td><td><span id="lblLine2C" runat="server" /></td><td><span id="lblLine2R" runat="server" /></td></tr>
                <tr><td id="CLine3" runat="server">P2</td><td><span id="lblLine3C" runat="server" /></td><td><span id="lblLine3R" runat="server" /></td></tr>
                <tr><td id="CLineOther" runat="server">P3</td><td><span id="lblLineOtherC" runat="server" /></td><td><span id="lblLineOtherR" runat="server" /></td></tr>
                <tr><td>جمع</td><td colspan="2"><span id="lblProjTC" runat="server" /></td></tr>
            </table>
            <canvas id="canvasProject" height="200"></canvas>
        </div>
        <div class="col-md-4">
            <table class="table table-bordered">
                <tr><td id="CRasmi" runat="server">رسمی</td><td><span id="lblRasC" runat="server" /></td><td><span id="lblRasR" runat="server" /></td></tr>
                <tr><td id="CGharardadi" runat="server">قراردادی</td><td><span id="lblGharC" runat="server" /></td><td><span id="lblGharR" runat="server" /></td></tr>
                <tr><td id="CVazife" runat="server">وظیفه</td><td><span id="lblVazC" runat="server" /></td><td><span id="lblVazR" runat="server" /></td></tr>
                <tr><td id="CSati" runat="server">ساعتی</td><td><span id="lblSatC" runat="server" /></td><td><span id="lblSatR" runat="server" /></td></tr>
                <tr><td>جمع</td><td colspan="2"><span id="lblOzvTC" runat="server" /></td></tr>
            </table>
            <canvas id="canvasOzv" height="200"></canvas>
        </div>
        <div class="col-md-4">
            <table class="table table-bordered">
                <tr><td id="CCycle" runat="server">Cycle</td><td><span id="lblCyclC" runat="server" /></td><td><span id="lblCyclR" runat="server" /></td></tr>
                <tr><td id="CDiplom" runat="server">Diploma</td><td><span id="lblDipC" runat="server" /></td><td><span id="lblDipR" runat="server" /></td></tr>
                <tr><td id="CBachelor" runat="server">Bachelor</td><td><span id="lblBachC" runat="server" /></td><td><span id="lblBachR" runat="server" /></td></tr>
                <tr><td id="Cmaster" runat="server">Master</td><td><span id="lblMasterC" runat="server" /></td><td><span id="lblMasterR" runat="server" /></td></tr>
                <tr><td id="CPhD" runat="server">PhD</td><td><span id="lblPhDC" runat="server" /></td><td><span id="lblPhDR" runat="server" /></td></tr>
                <tr><td>جمع</td><td colspan="2"><span id="lblEduTC" runat="server" /></td></tr>
            </table>
            <canvas id="canvasEdu" height="200"></canvas>
        </div>
    </div>

    <h4>نمودار دوره ای</h4>
    از <asp:DropDownList ID="dpFromDate" runat="server" />
    تا <asp:DropDownList ID="dpToList" runat="server" />
    <asp:DropDownList ID="dpHRType" runat="server">
        <asp:ListItem Value="0">Projects</asp:ListItem>
        <asp:ListItem Value="1">Education</asp:ListItem>
        <asp:ListItem Value="2">Position</asp:ListItem>
    </asp:DropDownList>
    <button id="btnDo01" runat="server" type="button" class="btn btn-default" onserverclick="btnDo01_Click">نمایش</button>
    <div id="chartscript02" runat="server"></div>
    <%= NavContent %>
    <canvas id="canvas2" height="100"></canvas>
</asp:Content>
