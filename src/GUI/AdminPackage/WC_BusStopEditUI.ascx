<%@ Control Language="C#" Inherits="BusMapProject.BUS.GUI.AdminPackage.WC_BusStopEditUI" %>
<h3>Sửa trạm</h3>
ID: <input type="text" id="txtID" />
<input type="button" value="Tải" onclick="loadStop()" /><br />
Tên trạm: <input type="text" id="txtName" />
X: <input type="text" id="txtX" />
Y: <input type="text" id="txtY" />
Tình trạng: <input type="text" id="txtStatus" /><br />
<input type="button" value="Lưu" onclick="show('result', DefaultA.UpdateBusStop(v('txtID'), v('txtName'), v('txtX'), v('txtY'), v('txtStatus')))" />
<input type="button" value="Đổi tình trạng" onclick="show('result', DefaultA.changeStatus(v('txtID'), v('txtStatus')))" />
<span id="result"></span>
<script type="text/javascript">
    function loadStop() {
        var fields = ['txtID', 'txtName', 'txtX', 'txtY', 'txtStatus'], id = v('txtID');
        for (var i = 0; i < fields.length; i++) document.getElementById(fields[i]).value = DefaultA.LoadBStopDetail(id, i + 1);
    }
</script>
