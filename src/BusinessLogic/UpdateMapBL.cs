/*
 * Finds pairs of nearby bus stops and then writes a walking route for each pair whose time value
 * is small enough. UpdateVirtualRouteBL takes one stop row, asks ResultDA for the stops within a
 * fixed radius of it, and appends each pair that CheckBusStopInLineDA accepts to six parallel
 * static lists. CreateWalkingRouteBL is then called once per pair, in the same order; it reads the
 * pair at iCount and then advances the counter. The lists and the counter are static and are never
 * reset here, so every caller shares them.
 */
using System;
using System.Data;
 
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;

using System.Collections;

namespace BusMapProject.BUS.BusinessLogic
{
    public class UpdateMapBL
    {
        /// <summary>
        /// Sent as text, together with the centre coordinates, to ViewBusStopInBoundaryDA.
        /// </summary>
        private const String Radius = "0.005";
        public static DataTable ViewBusStopInBoundaryBL(ref string strMessageLog, UpdateMapDTO umBusStopRadius)
        {
            return ResultDA.ViewBusStopInBoundaryDA(ref strMessageLog, umBusStopRadius);
        }
        public static int CheckBusStopInLineBL(ref string strMessageLog, string strBusStopID1, string strBusStopID2)
        {
            return ResultDA.CheckBusStopInLineDA(ref strMessageLog, strBusStopID1, strBusStopID2);
        }
        /// <summary>
        /// Six parallel lists: entry n of each one describes the same pair, so they are appended
        /// together.
        /// </summary>
        public static ArrayList arrVirtualRoute_BSBegin = new ArrayList();
        public static ArrayList arrVirtualRoute_BSEnd = new ArrayList();
        public static ArrayList arrVirtualRoute_BSBegin_CoorX = new ArrayList();
        public static ArrayList arrVirtualRoute_BSBegin_CoorY = new ArrayList();
        public static ArrayList arrVirtualRoute_BSEnd_CoorX = new ArrayList();
        public static ArrayList arrVirtualRoute_BSEnd_CoorY = new ArrayList();
        /// <summary>
        /// Index of the next pair for CreateWalkingRouteBL. Calling it more times than there are
        /// pairs makes the ArrayList indexer throw.
        /// </summary>
        public static int iCount = 0;
        public static void CreateWalkingRouteBL(String strDistance, String strTimeTravel)
        {                     
            // Integer division: 899 gives 14 and creates the route, while 900 gives 15 and does
            // not. The counter advances either way, which keeps the next call lined up with the
            // next pair. Non-numeric text makes int.Parse throw.
            if((int.Parse(strTimeTravel)/60)<15)
            {              
                BusRouteDA.CreateWalkingRouteDA(arrVirtualRoute_BSBegin[iCount].ToString(), arrVirtualRoute_BSEnd[iCount].ToString(), strDistance);
            }             
            iCount++;
        }
        public static void UpdateVirtualRouteBL(ref string strMessageLog2, DataRow dr1)
         {
             UpdateMapDTO umBusStopRadius = new UpdateMapDTO();
             DataTable dtBusStopInBoundary;
             int iCheckBusStopInLine=0;
             // Column 0 of the row is the stop ID; columns 2 and 3 are the coordinates. The "r"
             // format keeps the double's full round-trip precision in the text.
             umBusStopRadius.BusStopCoorX = Convert.ToDouble(dr1[2]).ToString("r");
             umBusStopRadius.BusStopCoorY = Convert.ToDouble(dr1[3]).ToString("r");
             umBusStopRadius.Radius = Radius;
             dtBusStopInBoundary = ViewBusStopInBoundaryBL(ref strMessageLog2, umBusStopRadius);
             foreach (DataRow dr2 in dtBusStopInBoundary.Rows)
             {
                 // The centre stop may appear in its own boundary results, so it is skipped to
                 // avoid pairing a stop with itself.
                 if (dr1[0].ToString() != dr2[0].ToString())
                 {
                     iCheckBusStopInLine = CheckBusStopInLineBL(ref strMessageLog2, dr1[0].ToString(), dr2[0].ToString());
                     // The pair is recorded only when the check returns 1.
                     if (iCheckBusStopInLine == 1)
                     {
                         arrVirtualRoute_BSBegin.Add(dr1[0].ToString());
                         arrVirtualRoute_BSEnd.Add(dr2[0].ToString());
                         arrVirtualRoute_BSBegin_CoorX.Add(Convert.ToDouble(dr1[2]).ToString("r"));
                         arrVirtualRoute_BSBegin_CoorY.Add(Convert.ToDouble(dr1[3]).ToString("r"));
                         arrVirtualRoute_BSEnd_CoorX.Add(Convert.ToDouble(dr2[2]).ToString("r"));
                         arrVirtualRoute_BSEnd_CoorY.Add(Convert.ToDouble(dr2[3]).ToString("r"));
                     }
                 }
             }
        }
    }
}
