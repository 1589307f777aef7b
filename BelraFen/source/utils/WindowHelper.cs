namespace BelraFen.source.utils
{
    public static class WindowHelper
    {
        /// <summary>
        /// Extended window styles (CreateParams.ExStyle).
        /// </summary>
        public enum ExtendedWindowStyles
        {
            /// <summary>
            /// Paints all descendants of the window bottom-to-top with double buffering.
            /// </summary>
            WS_EX_COMPOSITED = 0x02000000
        }
    }
}
