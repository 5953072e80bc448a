/*
 * Carries a student's integer code and name as plain settable properties.
 */
namespace Entity
{
    public class Student
    {
        public int Code { get; set; }
        public string Name { get; set; }
    }
}
