/*
 * Loads one stop connection by id into static fields shared with their readers, so each call
 * overwrites the previous line's stops, length and points text.
 */
using System;
using System.Data;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.BusinessLogic
{
    public class ProcessingROUTEClass
    {
        public static BUSLineDTO lin;
        public static BusStopDTO bst1;
        public static BusStopDTO bst2;
        public static string connectionpoint;
        public static void setlinecontent(int id)
        {
            // Throws if no line has this id, since row 0 then does not exist.
            DataRow dr = new DA().LoadLineByID(id).Rows[0];
            bst1 = new BusStopDTO(dr[1].ToString());
            bst2 = new BusStopDTO(dr[2].ToString());
            lin = new BUSLineDTO(bst1.BusStopID, bst2.BusStopID, Convert.ToDouble(dr[3]), new cPoint());
            lin.LineID = id;
            connectionpoint = dr[4].ToString();
        }
    }
}
