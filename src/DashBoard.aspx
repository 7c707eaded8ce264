<%@ Page Title="داشبورد" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="DashBoard.aspx.cs" Inherits="Project_Management_Information_System1._0.DashBoard" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="row">
        <div class="col-md-4">
            <table class="table table-bordered" id="tblGeneral">
                <tr><th>نیروی انسانی</th><td id="HRTotal"><%= HRTotal %></td></tr>
                <tr><th>ماشین آلات</th><td id="EQTotal"><%= EQTotal %></td></tr>
                <tr><th>درآمد</th><td id="InCome"><%= InCome %></td></tr>
                <tr><th>هزینه</th><td id="OutCome"><%= OutCome %></td></tr>
                <tr><th>سود</th><td id="Profit"><%= Profit %></td></tr>
            </table>
        </div>
        <div class="col-md-8">
            <table class="table table-bordered" id="tblStatements">
                <tr><th>صورت وضعیت</th><th>شماره</th><th>ریالی</th><th>ارزی</th></tr>
                <tr><td>ارسال به مشاور</td><td id="CSNumber"><%= CSNumber %></td><td id="CSRial"><%= CSRial %></td><td id="CSEuro"><%= CSEuro %></td></tr>
                <tr><td>تایید مشاور</td><td id="CCNumber"><%= CCNumber %></td><td id="CCRial"><%= CCRial %></td><td id="CCEuro"><%= CCEuro %></td></tr>
                <tr><td>تایید کارفرما</td><td id="TCNumber"><%= TCNumber %></td><td id="TCRial"><%= TCRial %></td><td id="TCEuro"><%= TCEuro %></td></tr>
            </table>
            <table class="table table-bordered" id="tblProgress">
                <tr><th>پیشرفت برنامه ای</th><td id="PPPPlan"><%= PPPPlan %>%</td><th>پیشرفت واقعی</th><td id="PPPAct"><%= PPPAct %>%</td><th>اختلاف</th><td id="PPPDiff"><%= PPPDiff %>%</td></tr>
            </table>
        </div>
    </div>
    <div class="row">
        <div class="col-md-6"><canvas id="canvasFinance" height="150"></canvas></div>
        <div class="col-md-6"><canvas id="canvasProgress" height="150"></canvas></div>
    </div>
</asp:Content>
