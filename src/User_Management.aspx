<%@ Page Title="کاربران" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="User_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.User_Management" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table class="table table-bordered">
        <tr><th>تعداد رکوردها</th><td id="AllRecordsCount"><%= AllRecordsCount %></td><th>فعال ترین کاربر</th><td id="BestUser"><%= BestUser %></td><th>پربازدیدترین بخش</th><td id="BestPart"><%= BestPart %></td></tr>
    </table>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa01" class="fa fa-chevron-up" onclick="TToggle('ifa01','pb01')"></span> مشخصات کاربر</div>
        <div class="panel-body form-inline" id="pb01">
            <p>
                نام کاربری <input id="txtUserName" runat="server" type="text" class="form-control" />
                رمز عبور <input id="txtPassword" runat="server" type="password" class="form-control" />
                نام <input id="txtF_Name1" runat="server" type="text" class="form-control" />
                نام خانوادگی <input id="txtL_Name1" runat="server" type="text" class="form-control" />
                واحد <asp:DropDownList ID="dpDepartment" runat="server" CssClass="form-control" />
                سطح دسترسی <asp:DropDownList ID="dpAccLvl" runat="server" CssClass="form-control" />
            </p>
            <table class="table table-condensed">
                <tr><th>CBS</th><td><asp:DropDownList ID="dpCBS_Mng" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>WBS</th><td><asp:DropDownList ID="dpWBS_Mng" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>صورت وضعیت</th><td><asp:DropDownList ID="dpStatements" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>ماشین آلات</th><td><asp:DropDownList ID="dpEQ_Mng" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>منابع انسانی</th><td><asp:DropDownList ID="dpHR_Mng" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>قراردادها</th><td><asp:DropDownList ID="dpContracts_Mng" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>پیشرفت پروژه</th><td><asp:DropDownList ID="dpProgress" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>مالی</th><td><asp:DropDownList ID="dpFinance" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>کاربران</th><td><asp:DropDownList ID="dpUsers" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>داشبورد</th><td><asp:DropDownList ID="dpDashboard" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>تراز جاری</th><td><asp:DropDownList ID="dpTarazJari" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>تنظیمات</th><td><asp:DropDownList ID="dpSetting" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>گزارش روزانه</th><td><asp:DropDownList ID="dpDailyReport" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>تور مجازی</th><td><asp:DropDownList ID="dpVirtualTour" runat="server" CssClass="form-control"><asp:ListItem Value="0">کامل</asp:ListItem><asp:ListItem Value="1">خواندن و نوشتن</asp:ListItem><asp:ListItem Value="2">مشاهده / ایستگاه</asp:ListItem><asp:ListItem Value="3">بدون دسترسی</asp:ListItem></asp:DropDownList></td></tr>
                <tr><th>ایستگاه</th><td><asp:DropDownList ID="dpStationList" runat="server" CssClass="form-control"><asp:ListItem Value="0">Station1</asp:ListItem><asp:ListItem Value="1">Station2</asp:ListItem><asp:ListItem Value="2">Station3</asp:ListItem><asp:ListItem Value="3">Station4</asp:ListItem><asp:ListItem Value="4">Station5</asp:ListItem><asp:ListItem Value="5">Station6</asp:ListItem><asp:ListItem Value="6">Station7</asp:ListItem><asp:ListItem Value="7">Station8</asp:ListItem><asp:ListItem Value="8">Station9</asp:ListItem><asp:ListItem Value="9">Station10</asp:ListItem><asp:ListItem Value="10">Station11</asp:ListItem><asp:ListItem Value="11">Station12</asp:ListItem><asp:ListItem Value="12">Station13</asp:ListItem><asp:ListItem Value="13">Station14</asp:ListItem><asp:ListItem Value="14">Station15</asp:ListItem><asp:ListItem Value="15">Station16</asp:ListItem><asp:ListItem Value="16">Tunnel1</asp:ListItem><asp:ListItem Value="17">Tunnel2</asp:ListItem><asp:ListItem Value="18">Tunnel3</asp:ListItem><asp:ListItem Value="19">Tunnel4</asp:ListItem></asp:DropDownList></td></tr>
            </table>
            <asp:Button ID="btnSave" runat="server" Text="ذخیره" CssClass="btn btn-primary" OnClick="btnSave_Click" />
            <asp:Button ID="btnNewUser" runat="server" Text="کاربر جدید" CssClass="btn btn-default" OnClick="btnNewUser_Click" />
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa02" class="fa fa-chevron-up" onclick="TToggle('ifa02','pb02')"></span> کاربران</div>
        <div class="panel-body" id="pb02">
            <table class="table table-striped" id="tblUsers">
                <tr><th>#</th><th>نام</th><th>نام کاربری</th><th>واحد</th><th>سطح دسترسی</th><th></th><th></th></tr>
                <%= RPContent %>
            </table>
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading"><span id="ifa03" class="fa fa-chevron-up" onclick="TToggle('ifa03','pb03')"></span> سوابق فعالیت</div>
        <div class="panel-body" id="pb03">
            <p class="form-inline">
                کاربر <asp:TextBox ID="txtSUser_Name" runat="server" CssClass="form-control" />
                از <asp:TextBox ID="txtSFromDate" runat="server" CssClass="form-control" />
                تا <asp:TextBox ID="txtSToDate" runat="server" CssClass="form-control" />
                <asp:DropDownList ID="dpSGroupBy" runat="server" CssClass="form-control"><asp:ListItem Value="0">بر اساس زمان</asp:ListItem><asp:ListItem Value="1">بر اساس کاربر</asp:ListItem></asp:DropDownList>
                <asp:Button ID="btnSSubmit" runat="server" Text="جستجو" CssClass="btn btn-primary" OnClick="btnSSubmit_Click" />
                <button id="btnClearHistory" runat="server" type="button" class="btn btn-danger">پاک کردن سوابق</button>
            </p>
            <table class="table table-striped" id="tblLogs">
                <tr><th>زمان</th><th>نام</th><th>نام کاربری</th><th>بخش</th><th>فعالیت</th></tr>
                <%= LogContent %>
            </table>
        </div>
    </div>
</asp:Content>
