/*
 * Extension methods that format a Point as "X,Y" and a Size as "Width,Height", for example (3,4)
 * becomes "3,4".
 */
namespace BelraFen
{
    public static class PointExtension
    {
        public static string ToCustomString(this System.Drawing.Point pt)
        {
            return pt.X.ToString() + "," + pt.Y.ToString();
        }
    }

    public static class SizeExtension
    {
        public static string ToCustomString(this System.Drawing.Size pt)
        {
            return pt.Width.ToString() + "," + pt.Height.ToString();
        }
    }
}
