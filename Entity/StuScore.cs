/*
 * Plain data holder pairing an integer ID with a single-precision score.
 */
namespace Entity
{
    public class StuScore
    {
        public int StuID { get; set; }
        public float Score { get; set; }
    }
}
