/*
 * xUnit tests that drive the admin controls, the business classes and DefaultA.UpdateMap against
 * the configured database, checking both the code's own answers and raw row counts. Stop ids are a
 * run prefix plus one letter, placed at small offsets from a random origin. UpdateMapBL's queue is
 * static and outlives tests, so the walking tests read it from its length at their start.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using BusMapProject.BUS.GUI;
using BusMapProject.BUS.GUI.AdminPackage;
using Xunit;

// The jobs of the admin pages, through the controls' own methods and the business classes, on the database of
// src/Web.config. Each test makes its own stops, named after a fresh run ID, in a random part of the map.
public class JobTests
{
    /// <summary>
    /// One shared Random is used because instances created in quick succession with time-based
    /// seeds could repeat origins.
    /// </summary>
    private static readonly Random Rnd = new Random();
    /// <summary>
    /// With a one-letter suffix, ids are 8 characters, which AddNewBusStop accepts, while run +
    /// "BCDE" at 11 characters is refused.
    /// </summary>
    private readonly string run = Guid.NewGuid().ToString("N").Substring(0, 7);
    /// <summary>
    /// x0 falls in [-150, 150) and y0 in [-60, 60), in steps of 0.001.
    /// </summary>
    private readonly double x0 = Rnd.Next(-150000, 150000) / 1000.0, y0 = Rnd.Next(-60000, 60000) / 1000.0;

    private string AddStop(string suffix, double dx, double dy)
    {
        string id = run + suffix;
        // Coordinates go as "x,y" text rounded to at most four decimals, so x0 = 12.345 with dx =
        // 0.25 gives "12.595".
        Assert.True(new WC_BusStopCreateUI().AddNewBusStop(id, "Trạm " + id, (x0 + dx).ToString("0.####") + "," + (y0 + dy).ToString("0.####")));
        return id;
    }
    private static long Count(string sql, params object[] values)
    {
        // count(*) is bigint, hence Convert.ToInt64 on the first cell.
        return Convert.ToInt64(DA.Table(sql, values).Rows[0][0]);
    }
    private static FileStream Hold(string path)
    {
        // FileShare.None makes every other open of the path fail until disposal, and the D: drive
        // must exist.
        return new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
    }
    private const string RoutesJoining = "select count(*) from routestop a join routestop b on a.routeid = b.routeid where a.busstopid = @p0 and b.busstopid = @p1";

    [Fact]
    public void AddNewBusStop_StoresOnlyAStopWithANameAndAShortID()
    {
        string id = AddStop("A", 0, 0);
        Assert.Equal("Trạm " + id, ProcessingBUSSTOPClass.LoadBStopDetail(id, 2));
        WC_BusStopCreateUI ui = new WC_BusStopCreateUI();
        Assert.False(ui.AddNewBusStop(run + "B", "", "1,2"));
        Assert.False(ui.AddNewBusStop(run + "BCDE", "Trạm", "1,2"));
        Assert.Null(ProcessingBUSSTOPClass.LoadBStopDetail(run + "B", 1));
        Assert.Null(ProcessingBUSSTOPClass.LoadBStopDetail(run + "BCDE", 1));
    }

    [Fact]
    public void LoadTableAndSearchByName_ListTheMatchingStops()
    {
        string a = AddStop("A", 0, 0), b = AddStop("B", 1, 1);
        Assert.Contains(">" + b + "<", ProcessingBUSSTOPClass.LoadTable());
        string found;
        using (Hold(@"D:\importants.txt")) // while another search writes the file
            found = ProcessingBUSSTOPClass.SearchByName("Trạm " + a);
        Assert.Contains("id =\"" + a + "\" OnClick = clickedit(this.id)", found);
        // Searching a's full name leaves out b, whose name differs from it only in the last
        // letter.
        Assert.DoesNotContain(b, found);
    }

    [Fact]
    public void StopDetail_ByTypeAndThroughLoadDetail()
    {
        string id = AddStop("A", 0.5, 0.25);
        // Types 1 to 5 give id, name, x, y and the new stop's status 1, and type 6 gives "fail".
        string[] expected = { id, "Trạm " + id, (x0 + 0.5).ToString("0.####"), (y0 + 0.25).ToString("0.####"), "1", "fail" };
        Assert.Equal(expected, Enumerable.Range(1, 6).Select(type => ProcessingBUSSTOPClass.LoadBStopDetail(id, type)));
        ProcessingBUSSTOPClass.LoadDetail(id);
        Assert.Equal("Trạm " + id, ProcessingBUSSTOPClass.detail.BusStopName);
    }

    [Fact]
    public void UpdateBusStopAndChangeStatus_GiveEachOfTheirAnswers()
    {
        string id = AddStop("A", 0, 0);
        // An empty name or a 101-character name is refused.
        Assert.Equal("Định dạng sai", ProcessingBUSSTOPClass.UpdateBusStop(new BusStopDTO(id, "", 1, 2, 0)));
        Assert.Equal("Chuối nhập vào quá dài", ProcessingBUSSTOPClass.UpdateBusStop(new BusStopDTO(id, new string('a', 101), 1, 2, 0)));
        ProcessingBUSSTOPClass processing = new ProcessingBUSSTOPClass();
        // Setting status 2 fails while the stop has its created status 1, and succeeds once the
        // update below has set it to 0.
        Assert.Equal("thất bại", processing.changeStatus(id, 2));
        Assert.Equal("Chỉnh sửa trạm thành công", ProcessingBUSSTOPClass.UpdateBusStop(new BusStopDTO(id, "Mới " + id, 1.5f, 2, 0)));
        Assert.Equal("Mới " + id, ProcessingBUSSTOPClass.LoadBStopDetail(id, 2));
        Assert.Equal("1.5", ProcessingBUSSTOPClass.LoadBStopDetail(id, 3));
        Assert.Equal("thay đổi thông tin thành công", processing.changeStatus(id, 2));
        Assert.Equal("2", ProcessingBUSSTOPClass.LoadBStopDetail(id, 5));
        Assert.Equal("Chỉnh sửa trạm thất bại", ProcessingBUSSTOPClass.UpdateBusStop(new BusStopDTO(run + "X", "Mới", 1, 2, 0)));
        Assert.Equal("thất bại", processing.changeStatus(run + "X", 2));
    }

    [Fact]
    public void Connection_AddedLoadedBackAndEdited()
    {
        string a = AddStop("A", 0, 0), b = AddStop("B", 0.01, 0), c = AddStop("C", 0.02, 0);
        string answer = new WC_CreateBusStopConnectionUI().AddNewConnection(a, b, "450.5", ":1.5,2.5:3,4");
        Assert.StartsWith("Thêm kết nối thành công", answer);
        // The new line id is the last word of the success answer.
        string id = answer.Substring(answer.LastIndexOf(' ') + 1);
        WC_BusStopConnectionEditUI edit = new WC_BusStopConnectionEditUI();
        // Types 1 to 5 read stop 1, stop 2, points, length, and an empty string.
        Assert.Equal(new[] { a, b, ":1.5,2.5:3,4", "450.5", "" }, Enumerable.Range(1, 5).Select(t => edit.LoadLineContent(int.Parse(id), t)));
        using (Hold(@"D:\papa.txt")) // while another edit writes the files
        using (Hold(@"D:\lineids.txt"))
            Assert.Equal("Chỉnh sửa kết nối thành công", edit.EditConnection(id, a, c, "600", ":5,6"));
        Assert.Equal(new[] { a, c, ":5,6", "600" }, Enumerable.Range(1, 4).Select(t => edit.LoadLineContent(int.Parse(id), t)));
        // A stop id that does not exist, and a line id that matches no line, both get the failure
        // answer.
        Assert.Equal("Chỉnh sửa kết nối thất bại", edit.EditConnection(id, a, run + "X", "600", ":5,6"));
        Assert.Equal("Chỉnh sửa kết nối thất bại", edit.EditConnection("0", a, c, "600", ":5,6"));
    }

    [Fact]
    public void Connection_FailAnswers()
    {
        string a = AddStop("A", 0, 0), b = AddStop("B", 0.01, 0);
        WC_CreateBusStopConnectionUI create = new WC_CreateBusStopConnectionUI();
        Assert.Equal("Fail", create.AddNewConnection(a, a, "1", ":1,2"));
        Assert.Equal("Fail", create.AddNewConnection(a, b, "dài", ":1,2"));
        // An unknown second stop passes the checks and gets addLine's failure answer.
        Assert.Equal("Thêm kết nối thất bại", create.AddNewConnection(a, run + "X", "1", ":1,2"));
        WC_BusStopConnectionEditUI edit = new WC_BusStopConnectionEditUI();
        Assert.Equal("Fail1", edit.EditConnection("1", a, a, "1", ":1,2"));
        Assert.Equal("Fail2", edit.EditConnection("1", a, b, "dài", ":1,2"));
        Assert.Equal(0, Count("select count(*) from busline where bs1 = @p0", a));
    }

    [Fact]
    public void PageLoad_HandsEveryStopsCoordinatesToTheMap()
    {
        string id = AddStop("A", 0.25, 0.5);
        // Page_Load runs outside a web request, so the test sets up a current HttpContext whose
        // handler is a Page.
        HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/DefaultA.aspx", ""), new HttpResponse(TextWriter.Null)) { Handler = new Page() };
        WC_CreateBusStopConnectionUI ui = new WC_CreateBusStopConnectionUI();
        MethodInfo pageLoad = typeof(WC_CreateBusStopConnectionUI).GetMethod("Page_Load", BindingFlags.NonPublic | BindingFlags.Instance);
        pageLoad.Invoke(ui, new object[] { null, EventArgs.Empty });
        pageLoad.Invoke(ui, new object[] { null, EventArgs.Empty }); // loaded again: the coordinates are refilled, not added to
        Array x = ui.loadBusRoute_CoorX(), y = ui.loadBusRoute_CoorY();
        Assert.Equal(Count("select count(*) from busstop"), x.Length);
        Assert.Equal(x.Length, y.Length);
        // Expected values go through the same four-decimal text and float parse as the stored
        // stop.
        float xa = float.Parse((x0 + 0.25).ToString("0.####")), ya = float.Parse((y0 + 0.5).ToString("0.####"));
        Assert.Contains(Enumerable.Range(0, x.Length), i => (float)x.GetValue(i) == xa && (float)y.GetValue(i) == ya);
    }

    [Fact]
    public void WalkingRoutes_OnlyBetweenNearbyUnconnectedStopsUnderFifteenMinutes()
    {
        // By the measuring code, A–B and A–C are about 334 m, B–C about 472 m and A–D about 1113
        // m.
        string a = AddStop("A", 0, 0), b = AddStop("B", 0.003, 0), c = AddStop("C", 0, 0.003);
        AddStop("D", 0.01, 0);
        new WC_CreateBusStopConnectionUI().AddNewConnection(a, c, "300", ":1,2");
        string log = "";
        System.Data.DataTable stops = FindBusPathBL.LoadAllBusStopBL(ref log);
        // n marks where this test's pairs start in the static queue.
        int n = UpdateMapBL.arrVirtualRoute_BSBegin.Count;
        UpdateMapBL.UpdateVirtualRouteBL(ref log, stops.Select("id = '" + a + "'")[0]);
        Assert.Equal(new object[] { b }, UpdateMapBL.arrVirtualRoute_BSEnd.GetRange(n, UpdateMapBL.arrVirtualRoute_BSEnd.Count - n).ToArray());
        // Pointing iCount at n makes the next CreateWalkingRouteBL handle A–B; 334 m at 5 km/h is
        // 240 s.
        UpdateMapBL.iCount = n;
        UpdateMapBL.CreateWalkingRouteBL("334", "240");
        string table = ProcessingBUSSTOPClass.LoadBSbyBRID((int)DA.Table("select max(routeid) from routestop where busstopid = @p0", a).Rows[0][0]);
        // A's index lies between 0 and B's, so A is listed and comes first in the route.
        Assert.InRange(table.IndexOf(">" + a + "<"), 0, table.IndexOf(">" + b + "<"));

        UpdateMapBL.UpdateVirtualRouteBL(ref log, stops.Select("id = '" + b + "'")[0]);
        Assert.Equal(new object[] { c }, UpdateMapBL.arrVirtualRoute_BSEnd.GetRange(n + 1, UpdateMapBL.arrVirtualRoute_BSEnd.Count - n - 1).ToArray());
        // 900 s is exactly fifteen minutes, so no route is stored, yet iCount still moves on to n
        // + 2.
        UpdateMapBL.CreateWalkingRouteBL("1300", "900");
        Assert.Equal(0, Count(RoutesJoining, b, c));
        Assert.Equal(n + 2, UpdateMapBL.iCount);
        Assert.Equal("", log);
    }

    [Fact]
    public void UpdateMap_CreatesTheWalkingRoutesOnce()
    {
        // E–F is about 315 m and 227 s, while G is 0.02 degrees from E, about 2226 m.
        string e = AddStop("E", 0, 0), f = AddStop("F", 0.002, 0.002), g = AddStop("G", 0.02, 0);
        DefaultA page = new DefaultA();
        Assert.EndsWith("cặp trạm", page.UpdateMap());
        Assert.Equal(2, Count(RoutesJoining, e, f));
        Assert.Equal(0, Count("select count(*) from routestop where busstopid = @p0", g));
        // A second call finds the pairs already joined and processes none.
        Assert.Equal("Đã xử lý 0 cặp trạm", page.UpdateMap());
    }
}
