/*
 * Input checks, plus the add and edit steps for stop connections, which turn database errors into
 * failure messages instead of letting them escape.
 */
using System.Data.Common;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.BusinessLogic
{
    public class ProcessingCENTERClass
    {
        public static bool isFull(string str)
        {
            return !string.IsNullOrWhiteSpace(str);
        }
        public static bool CheckInputValue(string str, int iMaxLength)
        {
            // str must not be null; a length equal to the limit passes, so 100 characters against
            // a limit of 100 is valid.
            return str.Length <= iMaxLength;
        }
        public static string addLine(BUSLineDTO l)
        {
            try
            {
                // The new lineid from InsertLine ends the success message, after its last space,
                // which is where callers can cut it out.
                return "Thêm kết nối thành công, mã kết nối " + new DA().InsertLine(l);
            }
            catch (DbException)
            {
                return "Thêm kết nối thất bại";
            }
        }
        public static string updateLine(BUSLineDTO l)
        {
            try
            {
                // Exactly one updated row means the line existed; zero rows or a database error
                // falls through to the failure message.
                if (new DA().UpdateLine(l) == 1)
                    return "Chỉnh sửa kết nối thành công";
            }
            catch (DbException)
            {
            }
            return "Chỉnh sửa kết nối thất bại";
        }
    }
}
