/*
 * Admin control that edits an existing connection between two bus stops through AJAX calls.
 * Page_Load registers the class with the Ajax library so the page's script can call the two
 * AjaxMethod members. EditConnection parses the posted length and point list into a BUSLineDTO and
 * passes it to ProcessingCENTERClass.updateLine. LoadLineContent returns one field of a line per
 * call, read from ProcessingROUTEClass.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class WC_BusStopConnectionEditUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Ajax.Utility.RegisterTypeForAjax(typeof(WC_BusStopConnectionEditUI));
        }
        /// <summary>
        /// Returns "Fail1" when both stops are the same or the length or point text is empty, and
        /// "Fail2" when the length is not a number. Otherwise it returns whatever updateLine
        /// returns.
        /// </summary>
        [Ajax.AjaxMethod]
        public string EditConnection(string id,string bs1, string bs2, string leng, string coord)
        {
            try // debug output only: no such drive, or another edit writing the file, must not stop the edit
            {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"D:\papa.txt"))
            {
                sw.Write(id + " " + bs1 + " " + bs2 + " " + leng + " " + coord);
            }
            }
            catch (System.IO.IOException) { }
            double length;
            if ((!bs1.Equals(bs2)) && (coord.Length != 0) && (leng.Length != 0))
            {
                //try casting string to double
                try
                {
                    length = Double.Parse(leng);
                }
                catch (FormatException)
                {
                    return "Fail2";
                }
                // coord holds points, each one preceded by ':' and written as x,y. Element 0 is
                // the text before the first ':' and is skipped. For example, ":1.5,2.5:3,4" gives
                // li1 = {1.5, 3} and li2 = {2.5, 4}. A piece with no comma throws on values[1].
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
                int u = 0;

                // u walks li1 and li2 together, pairing the nth x with the nth y. A non-numeric
                // value makes float.Parse throw out of the method.
                foreach (var i in li1)
                {
                    p.addPoint(float.Parse(li1[u]), float.Parse(li2[u]));
                    u++;
                }
                 BUSLineDTO l = new BUSLineDTO(bs1, bs2, length, p);
                 // id must parse as an integer; otherwise int.Parse throws instead of the method
                 // returning one of the Fail strings.
                 l.LineID = int.Parse(id);
                try // debug output only, as above
                {
                using (System.IO.StreamWriter sw1 = new System.IO.StreamWriter(@"D:\lineids.txt"))
                {
                    sw1.Write(l.LineID);
                }
                }
                catch (System.IO.IOException) { }
                 return ProcessingCENTERClass.updateLine(l);
            }
            return "Fail1";

        }
        [Ajax.AjaxMethod]
        public string LoadLineContent(int id, int t)
        {

            // Called before bst1, bst2, connectionpoint and lin are read. The branches below
            // return those for t = 1 to 4, and any other t returns an empty string.
            ProcessingROUTEClass.setlinecontent(id);
            if (t == 1)
                return ProcessingROUTEClass.bst1.BusStopID;
            else
                if (t == 2)
                    return ProcessingROUTEClass.bst2.BusStopID;
                else
                    if (t == 3)
                    {
                        return ProcessingROUTEClass.connectionpoint;
                    }
                    else
                        if (t == 4)
                        {
                            return ProcessingROUTEClass.lin.nLength.ToString();
                        }
                        else
                        return "";
        }
    }
}
