/*
 * Loads every row of the Students table as Student entities, pairing SCode with Code and SName
 * with Name over a per-call connection.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace DAL
{
    public class StudentDAL
    {
        public List<Entity.Student> GetAllStudent()
        {
            List<Entity.Student> list = new List<Entity.Student>();
            string connstr = "server=.;database=S100201A;uid=sa;pwd=YOUR_PASSWORD;";
            string sqlstr = "select SCode,SName from Students";
            using SqlConnection conn = new SqlConnection(connstr);
            SqlCommand comd = new SqlCommand(sqlstr, conn);
            comd.Connection.Open();
            using SqlDataReader reader = comd.ExecuteReader();
            while (reader.Read())
            {
                Entity.Student stu = new Entity.Student();
                // Columns are read by position, so the select order must stay SCode, SName; the
                // cast needs SCode to be an int column.
                stu.Code = (int)reader[0];
                stu.Name = reader[1].ToString();
                list.Add(stu);
            }
            return list;
        }
    }
}
