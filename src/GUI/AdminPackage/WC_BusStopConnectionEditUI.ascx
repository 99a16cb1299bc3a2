<%@ Control Language="C#" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopConnectionEditUI" %>
<h3>Sửa kết nối</h3>
Mã kết nối: <input type="text" id="txtLineID" />
<input type="button" value="Tải" onclick="loadLine()" /><br />
Trạm 1: <input type="text" id="txtBS1" />
Trạm 2: <input type="text" id="txtBS2" />
Các điểm (:x,y:x,y): <input type="text" id="txtCoord" />
Chiều dài: <input type="text" id="txtLength" /><br />
<input type="button" value="Lưu" onclick="show('result', WC_BusStopConnectionEditUI.EditConnection(v('txtLineID'), v('txtBS1'), v('txtBS2'), v('txtLength'), v('txtCoord')))" />
<span id="result"></span>
<script type="text/javascript">
    function loadLine() {
        var fields = ['txtBS1', 'txtBS2', 'txtCoord', 'txtLength'], id = v('txtLineID');
        for (var i = 0; i < fields.length; i++) document.getElementById(fields[i]).value = WC_BusStopConnectionEditUI.LoadLineContent(id, i + 1);
    }
</script>
