/*
 * Tests the business and data layers against one shared SQL Server database. Each test seeds rows
 * with a parameterized insert, calls a layer, and asserts only on its own codes. Two tests first
 * repeat a call 100 times, so a leaked connection would exhaust the pool before the final
 * assertion.
 */
using BLL;
using DAL;
using System;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace Tests
{
    public class JobTests
    {
        // Each test inserts rows under codes of its own, as the tests share one database.
        private static void Insert(string table, int code, object value)
        {
            string connstr = "server=.;database=S100201A;uid=sa;pwd=YOUR_PASSWORD;";
            using SqlConnection conn = new SqlConnection(connstr);
            // The table name is concatenated, so it fits only tables whose columns are a code then
            // a value; both values go through parameters.
            SqlCommand comd = new SqlCommand("insert into " + table + " values(@code,@value)", conn);
            comd.Parameters.AddWithValue("@code", code);
            comd.Parameters.AddWithValue("@value", value);
            comd.Connection.Open();
            comd.ExecuteNonQuery();
        }

        [Fact]
        public void GetStudentAndTeacherGivesARowPerScoreAndOneForNone()
        {
            Insert("Students", 1, "Ann");
            Insert("Score", 1, 90);
            Insert("Score", 1, 80);
            Insert("Students", 2, "Bob");
            var rows = new StudentAndTeacherBLL().GetStudentAndTeacher();
            // Sorting by score keeps the check from depending on row order; Ann's two scores
            // should give her two rows.
            Assert.Equal(new[] { ("Ann", (float?)80), ("Ann", 90) },
                rows.Where(r => r.Code == 1).Select(r => (r.Name, r.StuScore)).OrderBy(r => r.StuScore));
            // Bob has no score, so exactly one row with a null score is expected.
            Assert.Equal(("Bob", (float?)null), rows.Where(r => r.Code == 2).Select(r => (r.Name, r.StuScore)).Single());
        }

        [Fact]
        public void GetAllStudentReadsANullNameAsEmpty()
        {
            Insert("Students", 3, DBNull.Value);
            // More calls than the pool's 100 connections: each must give its connection back.
            for (int i = 0; i < 100; i++) new StudentDAL().GetAllStudent();
            Assert.Equal("", new StudentDAL().GetAllStudent().Single(s => s.Code == 3).Name);
        }

        [Fact]
        public void GetAllScoreGivesTheScoresOfOneStudentOnly()
        {
            Insert("Score", 4, 70);
            Insert("Score", 5, 60);
            for (int i = 0; i < 100; i++) new ScoreDAL().GetAllScore(4);
            // Code 5's score must not come back with code 4's.
            Assert.Equal(new[] { (4, 70f) }, new ScoreDAL().GetAllScore(4).Select(s => (s.StuID, s.Score)));
            Assert.Empty(new ScoreDAL().GetAllScore(99));
        }
    }
}
