namespace Entity
{
    public class StudentAndScore
    {
        public int Code { get; set; }
        public string Name { get; set; }
        // Null for a student with no score.
        public float? StuScore { get; set; }
    }
}
