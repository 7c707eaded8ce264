<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VTViewer.aspx.cs" Inherits="Project_Management_Information_System1._0.VTViewer" %>
<!DOCTYPE html>
<html dir="rtl">
<head>
    <meta charset="utf-8" />
    <title><%= pagetitle %></title>
    <link href="lib/css/bootstrap.min.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <h3><%= pagetitle %></h3>
        <div style="overflow-x:auto;">
            <img src="images/panorama/<%= filename %>" width="<%= picwidth %>" height="<%= picheight %>" usemap="#vtLinks" />
        </div>
        <map name="vtLinks"><%= LinksContent %></map>
        <a id="lnkRightP1" runat="server" class="btn btn-default" style="float:right;"><span class="glyphicon glyphicon-chevron-right"></span></a>
        <a id="lnkLeftP1" runat="server" class="btn btn-default" style="float:left;"><span class="glyphicon glyphicon-chevron-left"></span></a>
        <div style="position:relative; width:300px; height:200px; clear:both;">
            <img id="imgNavigation" runat="server" style="width:300px; height:200px;" /><%= NavigatorsContent %>
        </div>
    </form>
</body>
</html>
