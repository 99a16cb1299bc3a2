// Stand-in for the online map service's walking directions, which can't be had here: the walking distance is the
// straight line between the two coordinates (in degrees, one degree taken as 111,320 m, as near the equator), in whole
// metres, and the walking time is that distance at 5 km/h, in whole seconds.
using System;

namespace MapService
{
    public class WalkingDirections
    {
        public static void Measure(string strX1, string strY1, string strX2, string strY2, out string strDistance, out string strTimeTravel)
        {
            double dx = double.Parse(strX2) - double.Parse(strX1), dy = double.Parse(strY2) - double.Parse(strY1);
            double metres = Math.Sqrt(dx * dx + dy * dy) * 111320;
            strDistance = Math.Round(metres).ToString();
            strTimeTravel = Math.Round(metres * 3600 / 5000).ToString();
        }
    }
}
