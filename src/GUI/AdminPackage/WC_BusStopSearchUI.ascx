<%@ Control Language="C#" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopSearchUI" %>
<%@ Import Namespace="BusMapProject.BUS.BusinessLogic" %>
<h3>Tìm trạm</h3>
Tên trạm: <input type="text" id="txtName" />
<input type="button" value="Tìm" onclick="document.getElementById('stops').innerHTML = DefaultA.SearchByName(v('txtName'))" />
<div id="stops"><%= ProcessingBUSSTOPClass.LoadTable() %></div>
