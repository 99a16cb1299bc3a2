<%@ Page Language="C#" Inherits="BusMapProject.BUS.GUI.DefaultA" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Quản trị bản đồ xe buýt</title>
    <script type="text/javascript">
        function v(id) { return document.getElementById(id).value; }
        function show(id, text) { document.getElementById(id).textContent = text; }
        function clickedit(id) { DefaultA.LoadDetail(id); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <a href="DefaultA.aspx?viewtype=stopsearch">Tìm trạm</a> |
        <a href="DefaultA.aspx?viewtype=stopcreate">Thêm trạm</a> |
        <a href="DefaultA.aspx?viewtype=stopedit">Sửa trạm</a> |
        <a href="DefaultA.aspx?viewtype=routeedit">Lộ trình</a> |
        <a href="DefaultA.aspx?viewtype=connectioncreate">Thêm kết nối</a> |
        <a href="DefaultA.aspx?viewtype=connectionedit">Sửa kết nối</a> |
        <input type="button" value="Cập nhật đường đi bộ" onclick="show('mapResult', DefaultA.UpdateMap())" />
        <span id="mapResult"></span>
        <hr />
        <asp:PlaceHolder ID="phView" runat="server" />
    </form>
</body>
</html>
