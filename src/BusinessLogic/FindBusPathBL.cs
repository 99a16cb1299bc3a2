/*
 * Loads every bus stop and refills BusRouteBL's shared coordinate lists, so index i of each list
 * holds the x and y of the table's row i.
 */
using System.Data;
using BusMapProject.BUS.DataAccess;

namespace BusMapProject.BUS.BusinessLogic
{
    public class FindBusPathBL
    {
        public static DataTable LoadAllBusStopBL(ref string strMessageLog)
        {
            DataTable dtBusStop = ResultDA.LoadAllBusStopDA(ref strMessageLog);
            // Clearing first makes repeated calls replace the lists rather than append to them.
            BusRouteBL.arrPointList_CoorX.Clear();
            BusRouteBL.arrPointList_CoorY.Clear();
            foreach (DataRow dr in dtBusStop.Rows)
            {
                BusRouteBL.arrPointList_CoorX.Add(dr[2]);
                BusRouteBL.arrPointList_CoorY.Add(dr[3]);
            }
            return dtBusStop;
        }
    }
}
