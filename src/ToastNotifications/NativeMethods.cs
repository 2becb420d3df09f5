using System;
using System.Runtime.InteropServices;

namespace ToastNotifications
{
    internal static class NativeMethods
    {
        [DllImport("user32")]
        internal static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Windows may refuse the foreground change, so check the result.
        /// </summary>
        [DllImport("user32")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32")]
        internal static extern bool AnimateWindow( IntPtr hWnd, int dwTime, int dwFlags );
        
        /// <summary>
        /// Free the returned region with DeleteObject unless it is passed to SetWindowRgn, which
        /// then owns it.
        /// </summary>
        [DllImport("Gdi32.dll")]
        internal static extern IntPtr CreateRoundRectRgn(
            int nLeftRect,      // x-coordinate of upper-left corner
            int nTopRect,       // y-coordinate of upper-left corner
            int nRightRect,     // x-coordinate of lower-right corner
            int nBottomRect,    // y-coordinate of lower-right corner
            int nWidthEllipse,  // width of ellipse
            int nHeightEllipse  // height of ellipse
        );
    }
}
