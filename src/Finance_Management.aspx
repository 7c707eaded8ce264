<%@ Page Title="مالی" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="Finance_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.Finance_Management" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:SqlDataSource ID="dsTJDates" runat="server" ConnectionString="<%$ ConnectionStrings:PMIS %>" SelectCommand="SELECT DISTINCT TDate FROM [dbo].[TarazJari] ORDER BY TDate" />
    <div class="panel panel-default">
        <div class="panel-heading">هزینه ها و بدهی ها</div>
        <div class="panel-body" id="pb01">
            <div class="form-inline">
                <asp:DropDownList ID="dpTJList1" runat="server" CssClass="form-control" />
                <button id="btnSetFilter" runat="server" class="btn btn-primary" onserverclick="btnLoadCost_Click">هزینه ها</button>
                <asp:DropDownList ID="dpTJList2" runat="server" CssClass="form-control" />
                <button id="Button1" runat="server" class="btn btn-primary" onserverclick="btnLoadDebt_Click">بدهی ها</button>
            </div>
            <table class="table table-bordered"><%= TBCostContent %></table>
            <canvas id="canvasCost01" height="100"></canvas>
            <table class="table table-bordered"><%= TBDebtContent %></table>
            <canvas id="canvasDebt01" height="100"></canvas>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa02" class="fa fa-chevron-up" onclick="TToggle('ifa02','pb02')"></span> روند هزینه ها</div>
        <div class="panel-body" id="pb02">
            <div class="form-inline">
                <asp:DropDownList ID="dpCostsFrom" runat="server" CssClass="form-control" DataSourceID="dsTJDates" DataValueField="TDate" />
                <asp:DropDownList ID="dpCostsDoTo" runat="server" CssClass="form-control" DataSourceID="dsTJDates" DataValueField="TDate" />
                <button id="btnCostsDo" runat="server" class="btn btn-primary" onserverclick="btnCostsDo_Click">نمایش</button>
            </div>
            <canvas id="canvasCostTrend" height="100"></canvas>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa03" class="fa fa-chevron-up" onclick="TToggle('ifa03','pb03')"></span> سود</div>
        <div class="panel-body" id="pb03">
            <div class="form-inline">
                <asp:DropDownList ID="dpprofitfrom" runat="server" CssClass="form-control" DataSourceID="dsTJDates" DataValueField="TDate" AppendDataBoundItems="true"><asp:ListItem Value="0">از ابتدا</asp:ListItem></asp:DropDownList>
                <asp:DropDownList ID="dprofitto" runat="server" CssClass="form-control" DataSourceID="dsTJDates" DataValueField="TDate" AppendDataBoundItems="true"><asp:ListItem Value="0">تا انتها</asp:ListItem></asp:DropDownList>
                <button id="btnProfitLoad" runat="server" class="btn btn-primary" onserverclick="btnProfitLoad_Click">نمایش</button>
            </div>
            <canvas id="canvasProfit" height="100"></canvas>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa04" class="fa fa-chevron-up" onclick="TToggle('ifa04','pb04')"></span> درآمد</div>
        <div class="panel-body" id="pb04">
            <div class="form-inline">
                <asp:DropDownList ID="dpFromDate" runat="server" CssClass="form-control" DataSourceID="dsTJDates" DataValueField="TDate" />
                <asp:DropDownList ID="dpToList" runat="server" CssClass="form-control" DataSourceID="dsTJDates" DataValueField="TDate" />
                <button id="btnDo01" runat="server" class="btn btn-primary" onserverclick="btnDo01_Click">نمایش</button>
            </div>
            <canvas id="canvasEarned" height="100"></canvas>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa05" class="fa fa-chevron-up" onclick="TToggle('ifa05','pb05')"></span> منبع مالی جدید</div>
        <div class="panel-body form-inline" id="pb05">
            <asp:TextBox ID="txtNewFRDate" runat="server" CssClass="form-control" placeholder="yyyy/MM/dd" />
            <asp:DropDownList ID="dpFRUnit" runat="server" CssClass="form-control">
                <asp:ListItem Value="0">ریال</asp:ListItem>
                <asp:ListItem Value="1">یورو</asp:ListItem>
            </asp:DropDownList>
            <asp:DropDownList ID="dpFRType" runat="server" CssClass="form-control">
                <asp:ListItem Value="0">صورت وضعیت</asp:ListItem>
                <asp:ListItem Value="1">پیش پرداخت</asp:ListItem>
                <asp:ListItem Value="2">سایر</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txtNewFRDesc" runat="server" CssClass="form-control" placeholder="شرح" />
            <asp:TextBox ID="txtNewFRAmountRial" runat="server" CssClass="form-control" placeholder="ریال" />
            <asp:TextBox ID="txtNewFRAmountEuro" runat="server" CssClass="form-control" placeholder="یورو" />
            <asp:Button ID="btnNewFRAdd" runat="server" CssClass="btn btn-success" Text="افزودن" OnClick="btnNewFRAdd_Click" />
        </div>
    </div>
</asp:Content>
