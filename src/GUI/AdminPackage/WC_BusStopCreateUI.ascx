<%@ Control Language="C#" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopCreateUI" %>
<h3>Thêm trạm</h3>
ID: <input type="text" id="txtID" />
Tên trạm: <input type="text" id="txtName" />
Tọa độ (x,y): <input type="text" id="txtCoord" />
<input type="button" value="Thêm trạm" onclick="show('result', WC_BusStopCreateUI.AddNewBusStop(v('txtID'), v('txtName'), v('txtCoord')) ? 'Thêm trạm thành công' : 'Thêm trạm thất bại')" />
<span id="result"></span>
