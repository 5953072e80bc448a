/*
 * Joins students with their scores into one flat list, one row per score, with name and code
 * repeated on each row. It loads all students first, then fetches scores separately for each
 * student's code.
 */
using DAL;
using Entity;
using System.Collections.Generic;

namespace BLL
{
    public class StudentAndTeacherBLL
    {
        public List<StudentAndScore> GetStudentAndTeacher()
        {
            List<StudentAndScore> studentAndScores = new List<StudentAndScore>();
            List<Student> students = new StudentDAL().GetAllStudent();
            foreach (var stu in students)
            {
                List<StuScore> scores = new ScoreDAL().GetAllScore(stu.Code);
                // A student without scores still gets one row with a null score, so every loaded
                // student appears at least once.
                if(scores.Count == 0)
                {
                    StudentAndScore studentAndScore = new StudentAndScore();
                    studentAndScore.Code = stu.Code;
                    studentAndScore.Name = stu.Name;
                    studentAndScore.StuScore = null;
                    studentAndScores.Add(studentAndScore);
                }
                else
                {
                    // A student with three scores yields three rows.
                    foreach (var item in scores)
                    {
                        StudentAndScore studentAndScore = new StudentAndScore();
                        studentAndScore.Code = stu.Code;
                        studentAndScore.Name = stu.Name;
                        studentAndScore.StuScore = item.Score;
                        studentAndScores.Add(studentAndScore);
                    }
                }
                
                
            }

            // Rows follow the student order, then each student's score order.
            return studentAndScores;
        }
            
    }
}
