/*
 * Holds three double components given to the constructor and settable afterwards; nothing here
 * normalizes them or does arithmetic.
 */
namespace drawDevelopment
{
    /// <summary>
    /// 断面の法線ベクトル
    /// </summary>
    public class SectionVector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public SectionVector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
