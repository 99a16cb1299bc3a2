/*
 * Thin PostgreSQL access over Npgsql, where every query runs through Table or Execute, each with
 * its own short-lived connection and with arguments bound by position as @p0, @p1 and so on. The
 * stop loaders turn rows into BusStopDTO, and the line methods store and read BUSLineDTO with its
 * points as text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Npgsql;
using BusMapProject.BUS.DataTransferObject;

namespace BusMapProject.BUS.DataAccess
{
    public class DA
    {
        internal const string SelectBusStop = "select id, name, x, y, status from busstop";
        /// <summary>
        /// Read once, when the class is first used; a missing BusMap entry makes that first use
        /// fail with a type initialization error.
        /// </summary>
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["BusMap"].ConnectionString;

        private static NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }
        private static NpgsqlConnection Connect()
        {
            return new NpgsqlConnection(ConnectionString);
        }
        internal static DataTable Table(string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (NpgsqlConnection conn = Connect())
                new NpgsqlDataAdapter(Command(conn, sql, values)).Fill(dt);
            return dt;
        }
        internal static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Connect())
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }
        private static List<BusStopDTO> BusStops(string sql, params object[] values)
        {
            List<BusStopDTO> alistBus = new List<BusStopDTO>();
            foreach (DataRow dr in Table(sql, values).Rows)
                alistBus.Add(new BusStopDTO((string)dr[0], (string)dr[1], (float)dr[2], (float)dr[3], (int)dr[4]));
            return alistBus;
        }

        public List<BusStopDTO> LoadAllBusStop()
        {
            return BusStops(SelectBusStop + " order by id");
        }
        public BusStopDTO LoadBustopByID(string id)
        {
            List<BusStopDTO> alistBus = BusStops(SelectBusStop + " where id = @p0", id);
            // An unknown id gives an empty BusStopDTO rather than null.
            return alistBus.Count > 0 ? alistBus[0] : new BusStopDTO();
        }
        public List<BusStopDTO> LoadSearchBustopAsName(string name)
        {
            // strpos matches name as a substring anywhere, with case counted.
            return BusStops(SelectBusStop + " where strpos(name, @p0) > 0 order by id", name);
        }
        public void InsertBusStop(BusStopDTO bs)
        {
            Execute("insert into busstop (id, name, x, y, status) values (@p0, @p1, @p2, @p3, @p4)", bs.BusStopID, bs.BusStopName, bs.BusStopCoorX, bs.BusStopCoorY, bs.BusStopStatus);
        }
        public int UpdateBusStop(BusStopDTO bs)
        {
            // @p0 only selects the stop, and the returned count is 0 for an unknown id.
            return Execute("update busstop set name = @p1, x = @p2, y = @p3, status = @p4 where id = @p0", bs.BusStopID, bs.BusStopName, bs.BusStopCoorX, bs.BusStopCoorY, bs.BusStopStatus);
        }
        public int UpdateBusStopStatus(BusStopDTO bs)
        {
            return Execute("update busstop set status = @p1 where id = @p0", bs.BusStopID, bs.BusStopStatus);
        }
        public static List<BusStopDTO> loadBusStopByRouteID(int id)
        {
            // Ordering by stt returns a route's stops in sequence, so a walking route gives its
            // begin stop before its end stop.
            return BusStops("select b.id, b.name, b.x, b.y, b.status from routestop r join busstop b on b.id = r.busstopid where r.routeid = @p0 order by r.stt", id);
        }

        public int InsertLine(BUSLineDTO l)
        {
            // Table is used rather than Execute because returning yields a row, and its one cell
            // is the new lineid.
            return (int)Table("insert into busline (bs1, bs2, length, points) values (@p0, @p1, @p2, @p3) returning lineid", l.BusStop1, l.BusStop2, l.nLength, l.Points.ToString()).Rows[0][0];
        }
        public int UpdateLine(BUSLineDTO l)
        {
            return Execute("update busline set bs1 = @p1, bs2 = @p2, length = @p3, points = @p4 where lineid = @p0", l.LineID, l.BusStop1, l.BusStop2, l.nLength, l.Points.ToString());
        }
        public DataTable LoadLineByID(int id)
        {
            return Table("select lineid, bs1, bs2, length, points from busline where lineid = @p0", id);
        }
    }
}
