/*
 * Carries a connection between two stops, with their ids, its length and its drawn points; LineID
 * stays 0 until set, and UpdateLine matches on it while InsertLine ignores it.
 */
namespace BusMapProject.BUS.DataTransferObject
{
    public class BUSLineDTO
    {
        public BUSLineDTO(string bs1, string bs2, double leng, cPoint points)
        {
            BusStop1 = bs1;
            BusStop2 = bs2;
            nLength = leng;
            Points = points;
        }
        public int LineID { get; set; }
        public string BusStop1 { get; set; }
        public string BusStop2 { get; set; }
        public double nLength { get; set; }
        public cPoint Points { get; set; }
    }
}
