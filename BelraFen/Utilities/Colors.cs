///
///  Class of sorts that doesn't fit anywhere else
///
using System.Drawing;

namespace BelraFen.Utilities {
    public static class Colors {        
        public static double ColourDistance(Color e1, Color e2) {
            double luma1 = 0.11 * e1.B + 0.59 * e1.G + 0.30 * e1.R;
            double luma2 = 0.11 *  e2.B + 0.59 *  e2.G + 0.30 *  e2.R;

            // The result is signed and positive when e1 is brighter. White against black gives 255
            // * 100 / 256 ≈ 99.6, the largest possible value.
            return (luma1 - luma2) * 100 / 256;
        }
    }
}
