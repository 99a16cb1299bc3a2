/*
 * Stores a walking route in one SQL statement: a busroute row with the parsed distance, and its
 * two stops at positions 1 and 2.
 */
namespace BusMapProject.BUS.DataAccess
{
    public class BusRouteDA
    {
        public static void CreateWalkingRouteDA(string strBusStopBegin, string strBusStopEnd, string strDistance)
        {
            DA.Execute("with r as (insert into busroute (distance) values (@p2) returning routeid)"
                + " insert into routestop (routeid, stt, busstopid) select routeid, 1, @p0 from r union all select routeid, 2, @p1 from r",
                strBusStopBegin, strBusStopEnd, double.Parse(strDistance));
        }
    }
}
