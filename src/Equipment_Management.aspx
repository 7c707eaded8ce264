<%@ Page Title="ماشین آلات" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="Equipment_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.Equipment_Management" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="form-inline">
        <asp:DropDownList ID="dpReportListDate" runat="server" CssClass="form-control"></asp:DropDownList>
        <button id="btnLoadEq" runat="server" class="btn btn-default" onserverclick="btnLoadEq_Click">نمایش</button>
        <input type="text" id="txtCreatDate" runat="server" class="form-control" placeholder="yyyy/MM/dd" />
        <button id="btnDateSelect" runat="server" class="btn btn-default" onserverclick="btnDateSelect_Click">تاریخ جدید</button>
    </div>
    <div id="EntryBox" runat="server">
        <%= TContent %>
        <div class="form-inline">
            <input type="text" id="txtEqItemCode1" runat="server" class="form-control" readonly="readonly" />
            <asp:DropDownList ID="dpFName" runat="server" CssClass="form-control"></asp:DropDownList>
            <asp:DropDownList ID="dpFProject" runat="server" CssClass="form-control">
                <asp:ListItem Value="0">پروژه 1</asp:ListItem>
                <asp:ListItem Value="1">پروژه 2</asp:ListItem>
                <asp:ListItem Value="2">پروژه 3</asp:ListItem>
            </asp:DropDownList>
            <asp:DropDownList ID="dpFOwner" runat="server" CssClass="form-control">
                <asp:ListItem Value="0">جلتانو</asp:ListItem>
                <asp:ListItem Value="1">استیجاری</asp:ListItem>
                <asp:ListItem Value="2">نیرو</asp:ListItem>
            </asp:DropDownList>
            <asp:DropDownList ID="dpFType" runat="server" CssClass="form-control">
                <asp:ListItem Value="0">ماشین آلات سنگین</asp:ListItem>
                <asp:ListItem Value="1">مولد برق</asp:ListItem>
                <asp:ListItem Value="2">راهسازی</asp:ListItem>
                <asp:ListItem Value="3">خودروی سنگین</asp:ListItem>
                <asp:ListItem Value="4">خودروی سبک</asp:ListItem>
                <asp:ListItem Value="5">تجهیزات</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txtFCount" runat="server" CssClass="form-control"></asp:TextBox>
            <button id="btnSave" runat="server" class="btn btn-primary" onserverclick="btnSave_Click">ذخیره</button>
        </div>
    </div>
    <hr />
    <div class="form-inline">
        <asp:DropDownList ID="dpRPList1" runat="server" CssClass="form-control"></asp:DropDownList>
        <button id="btnMakeReport" runat="server" class="btn btn-default" onserverclick="btnMakeRep_Click">گزارش</button>
    </div>
    <div class="row">
        <div class="col-md-4">
            <table class="table table-bordered">
                <tr><td id="CLine2" runat="server">پروژه 1</td><td><span id="lblLine2C" runat="server"></span></td><td><span id="lblLine2R" runat="server"></span></td></tr>
                <tr><td id="CLine3" runat="server">پروژه 2</td><td><span id="lblLine3C" runat="server"></span></td><td><span id="lblLine3R" runat="server"></span></td></tr>
                <tr><td id="CMoasese" runat="server">پروژه 3</td><td><span id="lblMoaseseC" runat="server"></span></td><td><span id="lblMoaseseR" runat="server"></span></td></tr>
                <tr><td>جمع</td><td colspan="2"><span id="lblProjTC" runat="server"></span></td></tr>
            </table>
            <canvas id="canvasProject"></canvas>
        </div>
        <div class="col-md-4">
            <table class="table table-bordered">
                <tr><td id="CJaltano" runat="server">جلتانو</td><td><span id="lblJaltanoC" runat="server"></span></td><td><span id="lblJaltanoR" runat="server"></span></td></tr>
                <tr><td id="CEstijari" runat="server">استیجاری</td><td><span id="lblEstijariC" runat="server"></span></td><td><span id="lblEstijariR" runat="server"></span></td></tr>
                <tr><td id="CNiro" runat="server">نیرو</td><td><span id="lblNiroC" runat="server"></span></td><td><span id="lblNiroR" runat="server"></span></td></tr>
                <tr><td>جمع</td><td colspan="2"><span id="lblMalekTC" runat="server"></span></td></tr>
            </table>
            <canvas id="canvasMalek"></canvas>
        </div>
        <div class="col-md-4">
            <table class="table table-bordered">
                <tr><td id="CHMec" runat="server">ماشین آلات سنگین</td><td><span id="lblHMecC" runat="server"></span></td><td><span id="lblHMecR" runat="server"></span></td></tr>
                <tr><td id="CHGen" runat="server">مولد برق</td><td><span id="lblHGenC" runat="server"></span></td><td><span id="lblHGenR" runat="server"></span></td></tr>
                <tr><td id="CRaah" runat="server">راهسازی</td><td><span id="lblRaahC" runat="server"></span></td><td><span id="lblRaahR" runat="server"></span></td></tr>
                <tr><td id="CSangin" runat="server">خودروی سنگین</td><td><span id="lblSanginC" runat="server"></span></td><td><span id="lblSanginR" runat="server"></span></td></tr>
                <tr><td id="CSabok" runat="server">خودروی سبک</td><td><span id="lblSabokC" runat="server"></span></td><td><span id="lblSabokR" runat="server"></span></td></tr>
                <tr><td id="CTajhizat" runat="server">تجهیزات</td><td><span id="lblTajhizatC" runat="server"></span></td><td><span id="lblTajhizatR" runat="server"></span></td></tr>
                <tr><td>جمع</td><td colspan="2"><span id="lblTypeTC" runat="server"></span></td></tr>
            </table>
            <canvas id="canvasType"></canvas>
        </div>
    </div>
</asp:Content>
