<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VTStationFrame.aspx.cs" Inherits="Project_Management_Information_System1._0.VTStationsFrame" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <script src="Scripts/site.js"></script>
</head>
<body style="margin:0;">
    <form id="form1" runat="server">
        <div style="position:relative; width:500px; height:400px;">
            <img id="imgMaps" runat="server" style="width:500px; height:400px; cursor:crosshair;" onclick="VT_MapClick(event, this)" /><%= LinksOnMapContent %>
        </div>
    </form>
</body>
</html>
