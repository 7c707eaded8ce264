<%@ Page Title="گزارش روزانه" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="DailyReport_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.DailyReport_Management" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="panel panel-default">
        <div class="panel-heading">وضعیت گزارش ایستگاه ها: <span id="strCurrRepDate"><%= strCurrRepDate %></span></div>
        <div class="panel-body">
            <div class="form-inline">
                <input id="txtDateMng" runat="server" class="form-control" placeholder="yyyy/MM/dd" />
                <button id="btnLoadReports" runat="server" type="button" class="btn btn-default" onserverclick="btnLoadReports_Click">نمایش</button>
                تاریخ گزارش: <span id="CurrentDate"><%= CurrentDate %></span> (دیروز: <%= TodayDate %>)
            </div>
            <p>وضعیت هوا: <span id="txtCWeather" runat="server"></span> دمای حداقل: <span id="txtCTempMin" runat="server"></span> دمای حداکثر: <span id="txtCTempMax" runat="server"></span></p>
            <table class="table table-bordered table-condensed" id="tblStations">
                <tr><th></th><th>ایستگاه</th><th>وضعیت</th><th></th><th></th><th></th></tr>
                <%= StationStatusContent %>
            </table>
            <p>ثبت شده: <span id="strRegisterPercent"><%= strRegisterPercent %></span>% تائید شده: <span id="strConfirmPercent"><%= strConfirmPercent %></span>%</p>
            <input type="button" id="btnsregister" runat="server" class="btn btn-info" value="ثبت همه ایستگاه ها" />
            <input type="button" id="btnsconfirm" runat="server" class="btn btn-success" value="تائید همه ایستگاه ها" />
            <input type="button" id="btnscomplete" runat="server" class="btn btn-primary" value="تکمیل شده" />
            <input type="button" id="btnsreport" runat="server" class="btn btn-default" value="گزارش" />
            <input type="button" id="btndocomplete" runat="server" class="btn btn-warning" value="تکمیل گزارش روز" />
        </div>
    </div>
    <div class="panel panel-default">
        <div class="panel-heading" onclick="TToggle('ifa01','pb01')" style="cursor:pointer"><span id="ifa01" class="fa fa-chevron-down"></span> فرم گزارش روزانه ایستگاه</div>
        <div class="panel-body" id="pb01" style="display:none">
            <div class="row">
                <div class="col-md-2 form-group"><label>تاریخ</label><input id="txtDRDate" runat="server" class="form-control" />
                    <asp:RequiredFieldValidator ID="rfvtxtDRDate" runat="server" ControlToValidate="txtDRDate" ErrorMessage="تاریخ را وارد کنید" CssClass="text-danger" Display="Dynamic" /></div>
                <div class="col-md-2 form-group"><label>ایستگاه</label><asp:DropDownList ID="dpStationList" runat="server" CssClass="form-control">
                    <asp:ListItem Value="0">Station1</asp:ListItem>
                    <asp:ListItem Value="1">Station2</asp:ListItem>
                    <asp:ListItem Value="2">Station3</asp:ListItem>
                    <asp:ListItem Value="3">Station4</asp:ListItem>
                    <asp:ListItem Value="4">Station5</asp:ListItem>
                    <asp:ListItem Value="5">Station6</asp:ListItem>
                    <asp:ListItem Value="6">Station7</asp:ListItem>
                    <asp:ListItem Value="7">Station8</asp:ListItem>
                    <asp:ListItem Value="8">Station9</asp:ListItem>
                    <asp:ListItem Value="9">Station10</asp:ListItem>
                    <asp:ListItem Value="10">Station11</asp:ListItem>
                    <asp:ListItem Value="11">Station12</asp:ListItem>
                    <asp:ListItem Value="12">Station13</asp:ListItem>
                    <asp:ListItem Value="13">Station14</asp:ListItem>
                    <asp:ListItem Value="14">Station15</asp:ListItem>
                    <asp:ListItem Value="15">Station16</asp:ListItem>
                    <asp:ListItem Value="16">Tunnel1</asp:ListItem>
                    <asp:ListItem Value="17">Tunnel2</asp:ListItem>
                    <asp:ListItem Value="18">Tunnel3</asp:ListItem>
                    <asp:ListItem Value="19">Tunnel4</asp:ListItem>
                </asp:DropDownList></div>
                <div class="col-md-2 form-group"><label>&nbsp;</label><br /><button id="btnLoadDR" runat="server" type="button" class="btn btn-default" onserverclick="btnLoadDR_Click">بارگیری گزارش</button></div>
                <div class="col-md-2 form-group"><label>وضعیت هوا</label><asp:DropDownList ID="dpDRWeather" runat="server" CssClass="form-control">
                    <asp:ListItem Value="0">آفتابی</asp:ListItem>
                    <asp:ListItem Value="1">ابری</asp:ListItem>
                    <asp:ListItem Value="2">بارانی</asp:ListItem>
                    <asp:ListItem Value="3">برفی</asp:ListItem>
                    <asp:ListItem Value="4">وزش باد</asp:ListItem>
                </asp:DropDownList></div>
                <div class="col-md-2 form-group"><label>دمای حداقل</label><input id="txtDRMinTemp" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>دمای حداکثر</label><input id="txtDRMaxTemp" runat="server" class="form-control" /></div>
                <input id="txtCreatDate" runat="server" type="hidden" />
            </div>
            <fieldset><legend>نیروی انسانی</legend><div class="row">
                <div class="col-md-2 form-group"><label>نیروی انسانی مهندسی</label><input id="txtHRGH" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>نیروی انسانی پشتیبانی</label><input id="txtHRP" runat="server" class="form-control" /></div>
            </div></fieldset>
            <fieldset><legend>مصالح</legend><div class="row">
                <div class="col-md-2 form-group"><label>آرماتور (تن)</label><input id="txtMatArm" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>عایق (متر)</label><input id="txtMatAyegh" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بتن (متر مکعب)</label><input id="txtMatBeton" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>سیمان (تن)</label><input id="txtMatSiman" runat="server" class="form-control" /></div>
            </div></fieldset>
            <fieldset><legend>ماشین آلات</legend><div class="row">
                <div class="col-md-2 form-group"><label>جرثقیل</label><input id="txtEqJaresaghil" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>تاور کرین</label><input id="txtEqTower" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بیل مکانیکی</label><input id="txtEqBil" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>لودر</label><input id="txtEqLoader" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بولدوزر</label><input id="txtEqBoldozer" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>کمپرسی</label><input id="txtEqCompressi" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>میکسر</label><input id="txtEqMixer" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>دوربین نقشه برداری</label><input id="txtEqDoorbin" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بچینگ</label><input id="txtEqBatching" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>پمپ بتن</label><input id="txtEqPompBeton" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>کمپرسور</label><input id="txtEqCompressor" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>پمپ کف کش</label><input id="txtEqPompKafkesh" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>قالب (متر مکعب)</label><input id="txtEqGhaleb" runat="server" class="form-control" /></div>
            </div></fieldset>
            <fieldset><legend>عملیات اجرایی ایستگاه</legend><div class="row">
                <div class="col-md-2 form-group"><label>خاکبرداری</label><input id="txtConKhakbardari" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بتن مگر</label><input id="txtConBetonMegr" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>آرماتوربندی</label><input id="txtConArmator" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>قالب بندی</label><input id="txtConGhalebbandi" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بتن ریزی سازه</label><input id="txtConBetonSazei" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>شاتکریت</label><input id="txtConShatkerit" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>استرات</label><input id="txtConEsterat" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>آسفالت</label><input id="txtConAsfalt" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>عایق کاری</label><input id="txtConAyeghkari" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بک فیل</label><input id="txtConBackfill" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>حفاری</label><input id="txtConHaffari" runat="server" class="form-control" /></div>
            </div></fieldset>
            <fieldset><legend>نازک کاری</legend><div class="row">
                <div class="col-md-2 form-group"><label>دیوارچینی</label><input id="txtNKDivar" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>شاسی کشی</label><input id="txtNKShasiKeshi" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>وال پست</label><input id="txtNKWallPost" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>سقف</label><input id="txtNKSaghf" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>سرامیک</label><input id="txtNKCeramik" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>رنگ</label><input id="txtNKRang" runat="server" class="form-control" /></div>
            </div></fieldset>
            <fieldset><legend>تاسیسات مکانیکی</legend><div class="row">
                <div class="col-md-2 form-group"><label>کانال</label><input id="txtMechCanal" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>لوله</label><input id="txtMechLoole" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>ساپورت</label><input id="txtMechSupport" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>ناودانی</label><input id="txtMechGutter" runat="server" class="form-control" /></div>
            </div></fieldset>
            <fieldset><legend>تاسیسات برقی</legend><div class="row">
                <div class="col-md-2 form-group"><label>کابل</label><input id="txtElecCable" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>سینی کابل</label><input id="txtElecSini" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>ساپورت</label><input id="txtElecSupport" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>لوله</label><input id="txtElecLoole" runat="server" class="form-control" /></div>
            </div></fieldset>
            <fieldset><legend>عملیات تونل (ایستگاه های ۱۷ تا ۲۰)</legend><div class="row">
                <div class="col-md-2 form-group"><label>حفاری TBM</label><input id="txtMTBM" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>قفسه آرماتور</label><input id="txtMCage" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>تراورس</label><input id="txtMTravers" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>سگمنت</label><input id="txtMSegment" runat="server" class="form-control" /></div>
                <div class="col-md-2 form-group"><label>بتن</label><input id="txtMBeton" runat="server" class="form-control" /></div>
            </div></fieldset>
            <div class="form-group"><label>شرح عملیات</label><asp:TextBox ID="txtDesc" runat="server" TextMode="MultiLine" Rows="4" CssClass="form-control" /></div>
            <button id="btnSaveForm" runat="server" type="button" class="btn btn-primary" onserverclick="btnSaveForm_Click">ذخیره</button>
            <button id="btnClearForm" runat="server" class="btn btn-default">پاک کردن</button>
            <button id="btnVerify" runat="server" type="button" class="btn btn-success" onserverclick="btnVerify_Click">تائید گزارش</button>
        </div>
    </div>
</asp:Content>
