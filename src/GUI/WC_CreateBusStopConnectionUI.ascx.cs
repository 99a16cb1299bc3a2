/*
 * Control for creating a new connection between two stops, with AJAX methods for the page.
 * Page_Load registers the type and calls FindBusPathBL.LoadAllBusStopBL on every load, discarding
 * the message string it fills. AddNewConnection parses input the same way as the edit control and
 * hands a BUSLineDTO to ProcessingCENTERClass.addLine. The two coordinate methods return
 * BusRouteBL's point lists as arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;
namespace BusMapProject.BUS.GUI
{
    public partial class WC_CreateBusStopConnectionUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
             string s = "";
             Ajax.Utility.RegisterTypeForAjax(typeof(WC_CreateBusStopConnectionUI));
             FindBusPathBL.LoadAllBusStopBL(ref s);
         }

        [Ajax.AjaxMethod]
        public string AddNewConnection(string bs1, string bs2, string leng, string coord)
        {
            double length;
            // Every rejection, including a non-numeric length, returns the same "Fail". Unlike the
            // edit control, the caller cannot tell which check failed.
            if((!bs1.Equals(bs2)) && (coord.Length!=0) && (leng.Length!=0))
            { 
                //try casting string to double
            try
            {
                length = Double.Parse(leng);
            }
            catch(FormatException)
            {
                return "Fail"; 
            }
            // Same point format as EditConnection: the text before the first ':' is dropped, and
            // each later piece is x,y.
            string[] buffer = coord.Split(':');
             var li1 = new List<string>();
             var li2 = new List<string>();
             for (var k = 1; k < buffer.Length; k++)
             {
                         var values = buffer[k].Split(',');
                         li1.Add(values[0]);
                         li2.Add(values[1]);
            }
               
              //convert string to float
            cPoint p = new cPoint();
                 int u=0;
               
                 foreach (var i in li1)
                {
                    p.addPoint(float.Parse(li1[u]),float.Parse(li2[u]));
                    u++;
                }
                 BUSLineDTO l = new BUSLineDTO(bs1, bs2, length, p);
                 return ProcessingCENTERClass.addLine(l);
             }
            return "Fail"; 
         }
        [Ajax.AjaxMethod]
        public System.Array loadBusRoute_CoorX()
        {
            // X and Y arrive from separate calls, so entry n of each array belongs to the same
            // point only if BusRouteBL keeps its two lists in step.
            return BusRouteBL.arrPointList_CoorX.ToArray();
        }
        [Ajax.AjaxMethod]
        public System.Array loadBusRoute_CoorY()
        {
            return BusRouteBL.arrPointList_CoorY.ToArray();
        }
     }
 }
