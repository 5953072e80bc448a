using DAL;
using Entity;
using System.Collections.Generic;

namespace BLL
{
    public class StudentAndTeacherBLL
    {
        /// <summary>
        /// Returns one row per score for each student, in the order GetAllStudent gives; a student
        /// with three scores yields three rows, one with none yields a single row.
        /// </summary>
        public List<StudentAndScore> GetStudentAndTeacher()
        {
            List<StudentAndScore> teacherAndScories = new List<StudentAndScore>();
            List<Student> students = new StudentDAL().GetAllStudent();
            foreach (var stu in students)
            {
                List<StuScore> scores = new ScoreDAL().GetAllScore(stu.Code);
                // Without this branch a student with no scores would vanish from the list, so such
                // a student still gets one row.
                if(scores.Count == 0)
                {
                    StudentAndScore teacherAndScore = new StudentAndScore();
                    teacherAndScore.Code = stu.Code;
                    teacherAndScore.Name = stu.Name;
                    // Null marks the row as having no score.
                    teacherAndScore.StuScore = null;
                    teacherAndScories.Add(teacherAndScore);
                }
                else
                {
                    foreach (var item in scores)
                    {
                        StudentAndScore teacherAndScore = new StudentAndScore();
                        teacherAndScore.Code = stu.Code;
                        teacherAndScore.Name = stu.Name;
                        teacherAndScore.StuScore = item.Score;
                        teacherAndScories.Add(teacherAndScore);
                    }
                }
                
                
            }

            return teacherAndScories;
        }
            
    }
}
