<%@ Control Language="C#" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusRouteEditUI" %>
<h3>Lộ trình</h3>
Mã lộ trình: <input type="text" id="txtRouteID" />
<input type="button" value="Xem" onclick="document.getElementById('stops').innerHTML = DefaultA.LoadBSbyBRID(v('txtRouteID'))" />
<div id="stops"></div>
