/*
 * Admin control whose AJAX method turns a posted ID, name and "x,y" coordinate string into a new
 * stop through ProcessingBUSSTOPClass.addBStop.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class WC_BusStopCreateUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(WC_BusStopCreateUI));
        }

        [Ajax.AjaxMethod]
        public bool AddNewBusStop(string id, string StrName, string coord)
        {
            // Anything after the second comma is ignored, and every new stop gets status 1.
            string[] buffer = coord.Split(',');
            float Cx = float.Parse(buffer[0]);
            float Cy = float.Parse(buffer[1]);
            BusStopDTO bs = new BusStopDTO(id, StrName, Cx, Cy, 1);
            return ProcessingBUSSTOPClass.addBStop(bs);
        }
    }
}
