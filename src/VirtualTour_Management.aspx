<%@ Page Title="تور مجازی" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="VirtualTour_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.VirtualTour_Management" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="row">
        <div class="col-md-5">
            <table class="table table-bordered" id="tblTours">
                <tr><th>تاریخ</th><th>عنوان</th><th>ایستگاه</th><th>پیش فرض</th><th>تنظیمات</th><th>نمایش</th><th>حذف</th></tr>
                <%= TourListContent %>
            </table>
        </div>
        <div class="col-md-7" id="divCreate" style="<%= IsSetting ? "display:none" : "" %>">
            <select id="dpStationsCreat1" runat="server" class="form-control" onchange="document.getElementById('frmStation').src = 'VTStationFrame.aspx?=' + this.value">
                <option value="Station2-1">Station2</option><option value="Station3-2">Station3</option>
                <option value="Station4-3">Station4</option><option value="Station5-4">Station5</option>
                <option value="Station6-5">Station6</option><option value="Station7-6">Station7</option>
                <option value="Station8-7">Station8</option><option value="Station9-8">Station9</option>
                <option value="Station10-9">Station10</option><option value="Station11-10">Station11</option>
                <option value="Station12-11">Station12</option><option value="Station13-12">Station13</option>
            </select>
            <iframe id="frmStation" src="VTStationFrame.aspx?=Station2-1" style="width:510px; height:410px; border:0;"></iframe>
            <input id="txtmouseleft1" runat="server" class="form-control" placeholder="x" />
            <input id="txtmousetop1" runat="server" class="form-control" placeholder="y" />
            <input id="txtTargetPosID" runat="server" class="form-control" placeholder="موقعیت موجود" />
            <input id="txtCreatDate1" runat="server" class="form-control" placeholder="yyyy/MM/dd" />
            <input id="txtCreatTitle1" runat="server" class="form-control" placeholder="عنوان" />
            <textarea id="txtCreatDescription1" runat="server" class="form-control" placeholder="توضیحات"></textarea>
            <asp:FileUpload ID="flFile" runat="server" />
            <asp:Button ID="btnCreate" runat="server" Text="ایجاد" CssClass="btn btn-primary" OnClick="btnCreate_Click" />
        </div>
        <div class="col-md-7" id="divSetting" style="<%= IsSetting ? "" : "display:none" %>">
            <img id="imgPic" runat="server" style="width:100%;" />
            <input id="txtLLeft" runat="server" class="form-control" placeholder="left" />
            <input id="txtLTop" runat="server" class="form-control" placeholder="top" />
            <input id="txtLWidth" runat="server" class="form-control" placeholder="width" />
            <input id="txtLHeight" runat="server" class="form-control" placeholder="height" />
            <input id="txtlTarget" runat="server" class="form-control" placeholder="مقصد" />
            <input id="txtlTargetID" runat="server" class="form-control" placeholder="شناسه مقصد" />
            <div style="position:relative; width:500px; height:350px;">
                <img id="imgLMap" runat="server" style="width:500px; height:350px;" /><%= LinksOnMapContent %>
            </div>
            <asp:Button ID="btnAddLink" runat="server" Text="افزودن پیوند" CssClass="btn btn-primary" OnClick="btnAddLink_Click" />
            <asp:Button ID="btnCancle" runat="server" Text="انصراف" CssClass="btn btn-default" OnClick="btnCancle_Click" />
            <table class="table table-bordered" id="tblLinks"><%= ListOfLinksContent %></table>
        </div>
    </div>
</asp:Content>
