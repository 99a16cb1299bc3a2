/*
 * Plain data holder for one bus stop: an ID, a name, two float coordinates and an integer status,
 * exposed through get/set properties.
 */
using System;

namespace BusMapProject.BUS.DataTransferObject
{
    public class BusStopDTO
    {
        private string strBusStopID;
        private string strBusStopName;
        private float fBusStopCoorX;
        private float fBusStopCoorY;
        private int iBusStopStatus;
        public BusStopDTO(string ID, string Name, float x, float y, int stt)
        {
            strBusStopID = ID;
            strBusStopName = Name;
            fBusStopCoorX = x;
            fBusStopCoorY = y;
            iBusStopStatus = stt;
        }

        /// <summary>
        /// Sets only the ID, as setnode does on an existing object. The name stays null and the
        /// numbers stay 0.
        /// </summary>
        public BusStopDTO(string nodein)
        {
            strBusStopID = nodein;
        }
        public void setnode(string nodein)
        {
            strBusStopID = nodein;
        }
        /// <summary>
        /// Leaves every field at its default: null strings, coordinates of 0 and status 0.
        /// </summary>
        public BusStopDTO()
        {
 
        }
        public String BusStopID
        {
            set { strBusStopID = value; }
            get { return strBusStopID; }
        }

        public String BusStopName
        {
            set { strBusStopName = value; }
            get { return strBusStopName; }
        }

        public float BusStopCoorX
        {
            set { fBusStopCoorX = value; }
            get { return fBusStopCoorX; }
        }

        public float BusStopCoorY
        {
            set { fBusStopCoorY = value; }
            get { return fBusStopCoorY; }
        }

        public int BusStopStatus
        {
            set { iBusStopStatus = value; }
            get { return iBusStopStatus; }
        }
    }
}
