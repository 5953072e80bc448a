/*
 * Reads one student's Score rows into a list of StuScore objects, opening and disposing a
 * connection on each call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Entity;

namespace DAL
{
    public class ScoreDAL
    {

        public List<StuScore> GetAllScore(int code)
        {
            List<StuScore> list = new List<StuScore>();
            string connstr = "server=.;database=S100201A;uid=sa;pwd=YOUR_PASSWORD;";
            string sqlstr = "select StudentID,Score from Score where StudentID=@code";
            using SqlConnection conn = new SqlConnection(connstr);
            SqlCommand comd = new SqlCommand(sqlstr, conn);
            // Binding code as a parameter keeps it out of the SQL text; no matching rows gives an
            // empty list.
            comd.Parameters.AddWithValue("@code", code);
            comd.Connection.Open();
            using SqlDataReader reader = comd.ExecuteReader();
            while (reader.Read())
            {
                StuScore score = new StuScore();
                score.StuID = (int)reader[0];
                // Convert.ToSingle accepts any numeric column type, unlike the direct int cast
                // above.
                score.Score = Convert.ToSingle(reader[1]);
                list.Add(score);
            }
            return list;
        }

    }
}
