/*
 * Parallel static lists holding loaded bus stops' x and y coordinates, shared program-wide.
 */
using System.Collections;

namespace BusMapProject.BUS.BusinessLogic
{
    public class BusRouteBL
    {
        public static ArrayList arrPointList_CoorX = new ArrayList();
        public static ArrayList arrPointList_CoorY = new ArrayList();
    }
}
