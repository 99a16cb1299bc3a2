namespace BusMapProject.BUS.DataTransferObject
{
    public class cPoint
    {
        private string strPoints = "";
        public void addPoint(float x, float y)
        {
            strPoints += ":" + x + "," + y;
        }
        // the points in the form ":x,y:x,y" that the connection controls parse
        public override string ToString()
        {
            return strPoints;
        }
    }
}
