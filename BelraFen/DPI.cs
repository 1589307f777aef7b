using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace BelraFen
{
    /// <summary>
    /// Reads the desktop scaling factor by comparing the physical and logical vertical resolution
    /// of the screen's device context.
    /// </summary>
    public class DPI
    {
        public double xfactor;
        public double yfactor;

        /// <summary>
        /// GetDeviceCaps index values. Only these two are needed for the ratio.
        /// </summary>
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,
        }


        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        public static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        /// <summary>
        /// Stores plain ratios (for example 1.25), not percentages, because false is passed.
        /// </summary>
        public void Init()
        {
            xfactor = DPI.GetWindowsScreenScalingFactor_Width(false);
            yfactor = DPI.GetWindowsScreenScalingFactor_Height(false);
        }

        /// <summary>
        /// Returns physical/logical height rounded to two decimals. For example, 1350 / 1080 gives
        /// 1.25, or 125 when percentage is true.
        /// </summary>
        public static double GetWindowsScreenScalingFactor_Height(bool percentage = true)
        {
            //create graphics handle from the desktop window

            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);

            //get a pointer to the current device context (DC)
            IntPtr desktop = g.GetHdc();

            //get the logical height of the screen

            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);

            //get the physical height of the screen

            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);

            //The ScalingFactor is being calculated
            double ScreenScalingFactor =Math.Round((double)PhysicalScreenHeight / LogicalScreenHeight, 2);

            //This ScreenScalingFactor returns a value in decimal, multiply
            //by 100 to reutrn the vslue in percentage

            if (percentage)
            {
                // The rounding happens before this multiplication, so the percentage keeps at most
                // two significant decimals of the ratio.
                ScreenScalingFactor = ScreenScalingFactor * 100.0;
            }

            //release the device context again
            g.ReleaseHdc(desktop);
            // The HDC must be released before Dispose, or the Graphics object cannot be disposed
            // cleanly.
            g.Dispose();

            //return the value of the user's screen scaling
            return ScreenScalingFactor;
        }

        /// <summary>
        /// Computes the same VERTRES/DESKTOPVERTRES ratio as the height method.
        /// </summary>
        public static double GetWindowsScreenScalingFactor_Width(bool percentage = true)
        {
            //create graphics handle from the desktop window

            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);

            //get a pointer to the current device context (DC)
            IntPtr desktop = g.GetHdc();

            //get the logical height of the screen

            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);

            //get the physical height of the screen

            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);

            //The ScalingFactor is being calculated
            double ScreenScalingFactor = Math.Round((double)PhysicalScreenHeight / LogicalScreenHeight,2);

            //This ScreenScalingFactor returns a value in decimal, multiply
            //by 100 to reutrn the vslue in percentage

            if (percentage)
            {
                ScreenScalingFactor = ScreenScalingFactor * 100.0;
            }

            //release the device context again
            g.ReleaseHdc(desktop);
            // Releases the DC before disposing, as in the height method.
            g.Dispose();

            //return the value of the user's screen scaling
            return ScreenScalingFactor;
        }
    }
}
