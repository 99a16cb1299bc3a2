<%@ Control Language="C#" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopViewDetailUI" %>
<%@ Import Namespace="BusMapProject.BUS.BusinessLogic" %>
<h3>Chi tiết trạm</h3>
<table border="1">
    <tr><td>ID</td><td><%: ProcessingBUSSTOPClass.detail.BusStopID %></td></tr>
    <tr><td>Tên trạm</td><td><%: ProcessingBUSSTOPClass.detail.BusStopName %></td></tr>
    <tr><td>X</td><td><%: ProcessingBUSSTOPClass.detail.BusStopCoorX %></td></tr>
    <tr><td>Y</td><td><%: ProcessingBUSSTOPClass.detail.BusStopCoorY %></td></tr>
    <tr><td>Tình trạng</td><td><%: ProcessingBUSSTOPClass.detail.BusStopStatus %></td></tr>
</table>
