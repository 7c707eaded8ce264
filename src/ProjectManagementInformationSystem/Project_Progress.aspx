<%@ Page Title="پیشرفت پروژه" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="Project_Progress.aspx.cs" Inherits="ProjectManagementInformationSystem.Project_Progress" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <%= NavContent %>
    <div class="row">
        <div class="col-md-6 form-inline">
            <h4>پیشرفت فیزیکی</h4>
            <asp:DropDownList ID="dpPhDates" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="dpPhDates_Changed" />
            <asp:DropDownList ID="dpPhType" runat="server" CssClass="form-control" />
            برنامه ای <asp:TextBox ID="txtPhSch" runat="server" CssClass="form-control" />
            واقعی <asp:TextBox ID="txtPhActual" runat="server" CssClass="form-control" />
            <button id="btnPhSave" runat="server" class="btn btn-primary" onserverclick="btnPhSave_Click">ذخیره</button>
        </div>
        <div class="col-md-6 form-inline">
            <h4>پیشرفت مالی</h4>
            <asp:DropDownList ID="dpFDates" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="dpFDates_Changed" />
            <asp:DropDownList ID="dpFType" runat="server" CssClass="form-control" />
            برنامه ای <asp:TextBox ID="txtFSch" runat="server" CssClass="form-control" />
            واقعی <asp:TextBox ID="txtFActual" runat="server" CssClass="form-control" />
            <button id="btnFSave" runat="server" class="btn btn-primary" onserverclick="btnFSave_Click">ذخیره</button>
        </div>
    </div>
    <div style="display:none"><%= PPContent %></div>
    <canvas id="PP_Chart" height="100"></canvas>
</asp:Content>
