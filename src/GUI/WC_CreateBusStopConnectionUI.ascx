<%@ Control Language="C#" Inherits="BusMapProject.BUS.GUI.WC_CreateBusStopConnectionUI" %>
<h3>Thêm kết nối</h3>
Tọa độ các trạm:
<div id="coords"></div>
Trạm 1: <input type="text" id="txtBS1" />
Trạm 2: <input type="text" id="txtBS2" />
Chiều dài: <input type="text" id="txtLength" />
Các điểm (:x,y:x,y): <input type="text" id="txtCoord" />
<input type="button" value="Thêm kết nối" onclick="show('result', WC_CreateBusStopConnectionUI.AddNewConnection(v('txtBS1'), v('txtBS2'), v('txtLength'), v('txtCoord')))" />
<span id="result"></span>
<script type="text/javascript">
    var coorX = WC_CreateBusStopConnectionUI.loadBusRoute_CoorX(), coorY = WC_CreateBusStopConnectionUI.loadBusRoute_CoorY();
    for (var i = 0; i < coorX.length; i++) document.getElementById('coords').innerHTML += coorX[i] + ', ' + coorY[i] + '<br />';
</script>
