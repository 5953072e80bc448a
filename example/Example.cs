#:project ../BLL/BLL.csproj
using BLL;

// One line a row: code, name and score, which is blank for a student with none.
foreach (var row in new StudentAndTeacherBLL().GetStudentAndTeacher())
{
    System.Console.WriteLine($"{row.Code} {row.Name} {row.StuScore}");
}
