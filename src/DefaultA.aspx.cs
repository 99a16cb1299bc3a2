/*
 * Admin page that shows one admin user control, chosen by the viewtype query value, and exposes
 * Ajax methods to its scripts. Most methods pass straight to ProcessingBUSSTOPClass. UpdateMap
 * reloads the stops, lets UpdateMapBL queue candidate walking pairs, then measures each pending
 * pair and creates its walking route.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;
using MapService;

namespace BusMapProject.BUS.GUI
{
    public partial class DefaultA : System.Web.UI.Page
    {
        protected PlaceHolder phView;
        /// <summary>
        /// Keys must match viewtype exactly, case included.
        /// </summary>
        private static readonly Dictionary<string, string> Views = new Dictionary<string, string>
        {
            { "stopsearch", "~/GUI/AdminPackage/WC_BusStopSearchUI.ascx" },
            { "stopdetailed", "~/GUI/AdminPackage/WC_BusStopViewDetailUI.ascx" },
            { "stopcreate", "~/GUI/AdminPackage/WC_BusStopCreateUI.ascx" },
            { "stopedit", "~/GUI/AdminPackage/WC_BusStopEditUI.ascx" },
            { "routeedit", "~/GUI/AdminPackage/WC_BusRouteEditUI.ascx" },
            { "connectioncreate", "~/GUI/WC_CreateBusStopConnectionUI.ascx" },
            { "connectionedit", "~/GUI/AdminPackage/WC_BusStopConnectionEditUI.ascx" }
        };

        protected void Page_Load(object sender, EventArgs e)
        {
            // Puts a DefaultA script object on the page with one function per Ajax method, so it
            // has to run on every load.
            Ajax.Utility.RegisterTypeForAjax(typeof(DefaultA));
            string view;
            // The ?? guards TryGetValue, which throws on a null key, so an absent or unknown
            // viewtype shows the stop search.
            if (!Views.TryGetValue(Request.QueryString["viewtype"] ?? "", out view))
                view = Views["stopsearch"];
            phView.Controls.Add(LoadControl(view));
        }

        [Ajax.AjaxMethod]
        public string SearchByName(string strBStopname)
        {
            return ProcessingBUSSTOPClass.SearchByName(strBStopname);
        }
        [Ajax.AjaxMethod]
        public void LoadDetail(string id)
        {
            ProcessingBUSSTOPClass.LoadDetail(id);
        }
        [Ajax.AjaxMethod]
        public string LoadBStopDetail(string ID, int type)
        {
            return ProcessingBUSSTOPClass.LoadBStopDetail(ID, type);
        }
        [Ajax.AjaxMethod]
        public string UpdateBusStop(string id, string name, float x, float y, int status)
        {
            return ProcessingBUSSTOPClass.UpdateBusStop(new BusStopDTO(id, name, x, y, status));
        }
        [Ajax.AjaxMethod]
        public string changeStatus(string id, int value)
        {
            return new ProcessingBUSSTOPClass().changeStatus(id, value);
        }
        [Ajax.AjaxMethod]
        public string LoadBSbyBRID(int ID)
        {
            return ProcessingBUSSTOPClass.LoadBSbyBRID(ID);
        }
        // the walking routes between nearby stops that no connection joins yet
        [Ajax.AjaxMethod]
        public string UpdateMap()
        {
            string strMessageLog = "";
            // This also refills BusRouteBL's coordinate lists.
            foreach (DataRow dr in FindBusPathBL.LoadAllBusStopBL(ref strMessageLog).Rows)
                UpdateMapBL.UpdateVirtualRouteBL(ref strMessageLog, dr);
            // Pairs left pending by earlier calls are measured too and count toward the answer.
            int iBegin = UpdateMapBL.iCount;
            // The loop relies on CreateWalkingRouteBL moving iCount on by one per pair, as the
            // tests check.
            while (UpdateMapBL.iCount < UpdateMapBL.arrVirtualRoute_BSBegin.Count)
            {
                int i = UpdateMapBL.iCount;
                string strDistance, strTimeTravel;
                WalkingDirections.Measure(UpdateMapBL.arrVirtualRoute_BSBegin_CoorX[i].ToString(), UpdateMapBL.arrVirtualRoute_BSBegin_CoorY[i].ToString(),
                    UpdateMapBL.arrVirtualRoute_BSEnd_CoorX[i].ToString(), UpdateMapBL.arrVirtualRoute_BSEnd_CoorY[i].ToString(), out strDistance, out strTimeTravel);
                UpdateMapBL.CreateWalkingRouteBL(strDistance, strTimeTravel);
            }
            // For example, iCount going from 5 to 8 reports 3 pairs.
            return strMessageLog + "Đã xử lý " + (UpdateMapBL.iCount - iBegin) + " cặp trạm";
        }
    }
}
