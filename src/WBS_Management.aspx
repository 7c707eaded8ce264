<%@ Page Title="WBS" Language="C#" MasterPageFile="~/UserMasterLayout.Master" AutoEventWireup="true" CodeBehind="WBS_Management.aspx.cs" Inherits="Project_Management_Information_System1._0.WBS_Management" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="row">
        <div class="col-md-4">
            <div class="form-group"><label>WBS_ID</label><asp:TextBox ID="txtWBS_ID" runat="server" CssClass="form-control" /></div>
            <div class="form-group"><label>Parent_ID</label><asp:TextBox ID="txtParent_ID" runat="server" CssClass="form-control" /></div>
            <div class="form-group"><label>WBS_Level</label><asp:TextBox ID="txtWBS_Level" runat="server" CssClass="form-control" /></div>
            <div class="form-group"><label>شرح</label><asp:TextBox ID="txtDescription" runat="server" CssClass="form-control" /></div>
            <asp:Button ID="btnAdd" runat="server" Text="افزودن" CssClass="btn btn-primary" OnClick="btnAdd_Click" />
            <asp:Label ID="txtErr" runat="server" />
        </div>
        <div class="col-md-8"><div id="WBS_Tree"></div></div>
    </div>
</asp:Content>
