/*
 * Static business layer for bus stops. It builds HTML table markup from lists of stops, returns
 * single fields of one stop, and validates and saves new or edited stops through DA. LoadBSbyBRID,
 * LoadTable and SearchByName build the same markup and differ in where the list comes from: one
 * route, every stop, or a name search. Two static fields are shared by every request: bslist is
 * reloaded after each successful add or update, and detail is replaced by LoadDetail. addBStop and
 * UpdateBusStop call DA only after both ProcessingCENTERClass checks pass.
 */
using System.Collections.Generic;
using System.Web;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using System.IO;
namespace BusMapProject.BUS.BusinessLogic
{
    public class ProcessingBUSSTOPClass
    {
        /// <summary>
        /// Filled from LoadBStopList when the type first initialises, then replaced with a fresh
        /// list after addBStop or UpdateBusStop succeeds. changeStatus does not reload it, so after
        /// a status change it keeps the old status until the next add or update.
        /// </summary>
        public static List<BusStopDTO> bslist = LoadBStopList();
        /// <summary>
        /// Starts as an empty BusStopDTO and is replaced whole by LoadDetail. Because it is static,
        /// the most recent LoadDetail call decides what every other reader sees.
        /// </summary>
        public static BusStopDTO detail = new BusStopDTO();
        public static string LoadDetailBSByID(string id, int type)
        {
            return "S";
        }
        public static string LoadBSbyBRID(int ID)
        {
            // Calls DA statically here, while the other methods create a DA instance first.
            List<BusStopDTO> alistBus = DA.loadBusStopByRouteID(ID);
            // Row counter, incremented before each row is written, so the second column reads 1,
            // 2, 3 and so on in list order.
            int i = 0;
            // Header row with five columns; the first is left blank so it sits over each row's
            // detail icon. An empty list still yields this header and the closing tag.
            string content = '\n' + "<table width=450 border=1 align=center class=dstram>" + '\n';
            content += "<tr>" + '\n';
            content += "<td width=22></td>" + '\n';
            content += "<td width=22><b>STT</b></td>" + '\n';
            content += "<td width=32><b>ID</b></td>" + '\n';
            content += "<td width=127><b>Tên trạm</b></td>" + '\n';
            content += "<td width=50><b>Tình trạng</b></td>" + '\n';
            content += "</tr>" + '\n';
            foreach (BusStopDTO h in alistBus)
            {
                i = i + 1;
                content += "<tr class = enable>" + '\n';
                // The stop ID goes into the cell's id attribute with attribute encoding, so
                // clickedit(this.id) receives the stored ID once the browser decodes it. The link
                // itself carries no ID in its query string.
                content += "<td id =\"" + HttpUtility.HtmlAttributeEncode(h.BusStopID) + "\" OnClick = clickedit(this.id)><a href=DefaultA.aspx?viewtype=stopdetailed><img src=/Images/1349443233_stock_macro-watch-variable.png width=20px title= Xem chi tiết border=0 /></a></td>" + '\n';
                content += "<td style=color:#333>" + i + "</td>" + '\n';
                // ID and name are HTML-encoded in the text cells, so characters such as < or & in
                // stored values are shown as text rather than read as markup.
                content += "<td style=color:#333>" + HttpUtility.HtmlEncode(h.BusStopID) + "</td>" + '\n';
                content += "<td style=color:#333>" + HttpUtility.HtmlEncode(h.BusStopName) + "</td>" + '\n';
                // This cell is the same fixed markup for every row: BusStopStatus is not read, so
                // it looks identical whatever the status is.
                content += "<td><a href= # title=Khóa><span style='color:green; font-weight:bold'>Mở </span><img src=/Images/1349458781_tick.png /></a></td>" + '\n';
                content += " </tr>" + '\n';
            }
            content += "</table>" + '\n';
            return content;

        }

        public static string LoadTable()
        {
            // Reads the database again through LoadBStopList rather than using the cached bslist.
            List<BusStopDTO> alistBus = LoadBStopList();
            int i = 0;
            string content = '\n' + "<table width=450 border=1 align=center class=dstram>" + '\n';
            content += "<tr>" + '\n';
            content += "<td width=22></td>" + '\n';
            content += "<td width=22><b>STT</b></td>" + '\n';
            content += "<td width=32><b>ID</b></td>" + '\n';
            content += "<td width=127><b>Tên trạm</b></td>" + '\n';
            content += "<td width=50><b>Tình trạng</b></td>" + '\n';
            content += "</tr>" + '\n';
            foreach (BusStopDTO h in alistBus)
            {
                i = i + 1;
                content += "<tr class = enable>" + '\n';
                content += "<td id =\"" + HttpUtility.HtmlAttributeEncode(h.BusStopID) + "\" OnClick = clickedit(this.id)><a href=DefaultA.aspx?viewtype=stopdetailed><img src=/Images/1349443233_stock_macro-watch-variable.png width=20px title= Xem chi tiết border=0 /></a></td>" + '\n';
                content += "<td style=color:#333>" + i + "</td>" + '\n';
                content += "<td style=color:#333>" + HttpUtility.HtmlEncode(h.BusStopID) + "</td>" + '\n';
                content += "<td style=color:#333>" + HttpUtility.HtmlEncode(h.BusStopName) + "</td>" + '\n';
                content += "<td><a href= # title=Khóa><span style='color:green; font-weight:bold'>Mở </span><img src=/Images/1349458781_tick.png /></a></td>" + '\n';
                content += " </tr>" + '\n';
            }
            content += "</table>" + '\n';
            return content;
        }
            public static string SearchByName(string strBStopname)
            {
                DA da = new DA();
                // The table below is the same as LoadTable's, filled only with the stops returned
                // for this name.
                List<BusStopDTO> alistBus = da.LoadSearchBustopAsName(strBStopname);
                int i = 0;
                string content = '\n' + "<table width=450 border=1 align=center class=dstram>" + '\n';
                content += "<tr>" + '\n';
                content += "<td width=22></td>" + '\n';
                content += "<td width=22><b>STT</b></td>" + '\n';
                content += "<td width=32><b>ID</b></td>" + '\n';
                content += "<td width=127><b>Tên trạm</b></td>" + '\n';
                content += "<td width=50><b>Tình trạng</b></td>" + '\n';
                content += "</tr>" + '\n';
                foreach (BusStopDTO h in alistBus)
                {
                    i = i + 1;
                    content += "<tr class = enable>" + '\n';
                    content += "<td id =\"" + HttpUtility.HtmlAttributeEncode(h.BusStopID) + "\" OnClick = clickedit(this.id)><a href=DefaultA.aspx?viewtype=stopdetailed><img src=/Images/1349443233_stock_macro-watch-variable.png width=20px title= Xem chi tiết border=0 /></a></td>" + '\n';
                    content += "<td style=color:#333>" + i + "</td>" + '\n';
                    content += "<td style=color:#333>" + HttpUtility.HtmlEncode(h.BusStopID) + "</td>" + '\n';
                    content += "<td style=color:#333>" + HttpUtility.HtmlEncode(h.BusStopName) + "</td>" + '\n';
                    content += "<td><a href= # title=Khóa><span style='color:green; font-weight:bold'>Mở </span><img src=/Images/1349458781_tick.png /></a></td>" + '\n';
                    content += " </tr>" + '\n';
                }
                content += "</table>" + '\n';
                try // debug output only: no such drive, or another search writing the file, must not stop the search
                {
                using (StreamWriter sw = new StreamWriter(@"D:\importants.txt"))
                {
                    sw.Write(content);
                }
                }
                catch (IOException) { }
                return content;
            }
        /// <summary>
        /// Returns whatever da.LoadAllBusStop gives. It is also bslist's initialiser, so it first
        /// runs when the class is first used.
        /// </summary>
        public static List<BusStopDTO> LoadBStopList()
        {
            DA da = new DA();
            return da.LoadAllBusStop();
        }
        /// <summary>
        /// type selects one field, returned as a string: 1 ID, 2 name, 3 X, 4 Y, 5 status. For
        /// example, type 3 with BusStopCoorX 10.5 gives "10.5". Any other type returns "fail", but
        /// the stop is still fetched first.
        /// </summary>
        public static string LoadBStopDetail(string ID, int type)
        {
            DA da = new DA();
            BusStopDTO b = da.LoadBustopByID(ID);
            if (type == 1)
                return b.BusStopID;
            else if (type == 2)
                return b.BusStopName;
               else if (type == 3)
                    return b.BusStopCoorX.ToString();
                    else if (type == 4)
                        return b.BusStopCoorY.ToString();
                        else if (type == 5)
                            return b.BusStopStatus.ToString();
                            else
                            return "fail";
        }
        public static void LoadDetail(string id)
        {
            DA da = new DA();
            // Stores the stop in the shared detail field instead of returning it. The caller must
            // read detail after this call and before another request calls LoadDetail again.
            detail = da.LoadBustopByID(id);
        }
        /// <summary>
        /// Returns false without calling DA when either isFull check or either CheckInputValue
        /// check fails (10 is passed for the ID and 100 for the name). On success it inserts the
        /// stop and reloads bslist, so readers of the cache see the new stop.
        /// </summary>
        public static bool addBStop(BusStopDTO bs)
        {
            //check null, check format

            if (ProcessingCENTERClass.isFull(bs.BusStopID) && ProcessingCENTERClass.isFull(bs.BusStopName))
                {
                    if (ProcessingCENTERClass.CheckInputValue(bs.BusStopID,10) && ProcessingCENTERClass.CheckInputValue(bs.BusStopName,100))
                    {
                        DA d = new DA();
                      
                        d.InsertBusStop(bs);
                        // Clearing before reassigning also empties the old list object. Code still
                        // holding a reference to it sees an empty list, not the stale one.
                        bslist.Clear();
                        bslist = ProcessingBUSSTOPClass.LoadBStopList();
                        return true;                        
                    }
                    else
                        return false;
                }
                else
                    return false;
        }

        /// <summary>
        /// An instance method, unlike the rest of the class. A stop whose status is already 1 is
        /// refused; any other status is set to value and saved. WC_BusStopCreateUI creates every
        /// stop with status 1, so stops made there are refused here until their status changes some
        /// other way.
        /// </summary>
        public string changeStatus(string id, int value)
        {
            DA d = new DA();
            BusStopDTO bs = d.LoadBustopByID(id);
            if (bs.BusStopStatus != 1)
            {
                bs.BusStopStatus = value;
                if (d.UpdateBusStopStatus(bs) == 0)
                    return "thất bại"; // no stop with this ID
                return "thay đổi thông tin thành công";
            }                
            else
                return "thất bại";
        }

        /// <summary>
        /// Returns a different message for each step that fails: the isFull checks, the
        /// CheckInputValue checks, or an update that matches no row. Only the success path reloads
        /// bslist.
        /// </summary>
        public static string UpdateBusStop(BusStopDTO bs)
        {
            //check null, check format

            if (ProcessingCENTERClass.isFull(bs.BusStopID) && ProcessingCENTERClass.isFull(bs.BusStopName))
            {
                if (ProcessingCENTERClass.CheckInputValue(bs.BusStopID, 10) && ProcessingCENTERClass.CheckInputValue(bs.BusStopName, 100))
                {
                    DA d = new DA();

                    if (d.UpdateBusStop(bs) == 0)
                        return "Chỉnh sửa trạm thất bại"; // no stop with this ID
                    bslist.Clear();
                    bslist = ProcessingBUSSTOPClass.LoadBStopList();
                    return "Chỉnh sửa trạm thành công";
                }
                else
                    return "Chuối nhập vào quá dài";
            }
            else
                return "Định dạng sai";
        }
    }
}
