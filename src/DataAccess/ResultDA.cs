/*
 * Runs stop queries through DA.Table, adds any database error message to the caller's log, and
 * answers with an empty table instead of throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.DataAccess
{
    public class ResultDA
    {
        private static DataTable Table(ref string strMessageLog, string sql, params object[] values)
        {
            try
            {
                return DA.Table(sql, values);
            }
            catch (DbException e)
            {
                strMessageLog += e.Message + "\n";
                // An empty table has no rows, so callers looping over it do nothing.
                return new DataTable();
            }
        }
        public static DataTable LoadAllBusStopDA(ref string strMessageLog)
        {
            return Table(ref strMessageLog, DA.SelectBusStop + " order by id");
        }
        public static DataTable ViewBusStopInBoundaryDA(ref string strMessageLog, UpdateMapDTO umBusStopRadius)
        {
            // Keeps stops inside a circle measured in coordinate units: with centre (10, 20) and
            // radius 0.5, a stop at (10.3, 20.4) gives 0.09 + 0.16 = 0.25 and is included. The
            // parsing runs before the try, so bad text throws FormatException.
            return Table(ref strMessageLog, DA.SelectBusStop + " where (x - @p0) * (x - @p0) + (y - @p1) * (y - @p1) <= @p2 * @p2 order by id",
                double.Parse(umBusStopRadius.BusStopCoorX), double.Parse(umBusStopRadius.BusStopCoorY), double.Parse(umBusStopRadius.Radius));
        }
        // 1 when neither a connection nor a walking route joins the two stops yet, else 0
        public static int CheckBusStopInLineDA(ref string strMessageLog, string strBusStopID1, string strBusStopID2)
        {
            DataTable dt = Table(ref strMessageLog, "select (select count(*) from busline where (bs1 = @p0 and bs2 = @p1) or (bs1 = @p1 and bs2 = @p0))"
                + " + (select count(*) from routestop a join routestop b on a.routeid = b.routeid where a.busstopid = @p0 and b.busstopid = @p1)", strBusStopID1, strBusStopID2);
            // The sum of counts comes back as bigint; an empty table from a failed query answers
            // 0, the same as when a link exists.
            return dt.Rows.Count > 0 && Convert.ToInt64(dt.Rows[0][0]) == 0 ? 1 : 0;
        }
    }
}
