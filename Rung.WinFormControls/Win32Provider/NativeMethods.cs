using System;
using System.Runtime.InteropServices;

namespace Rung.WinFormControls.Win32Provider
{
    /// <summary>
    /// user32 messages and calls used by the themed forms.
    /// </summary>
    public static class NativeMethods
    {
        public const int WM_NCPAINT = 0x0085;
        public const int WM_NCACTIVATE = 0x0086;
        public const int WM_NCLBUTTONDOWN = 0x00A1;

        /// <summary>
        /// Gets the device context of the whole window, caption and borders included.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        /// <summary>
        /// Releases a device context got from GetWindowDC.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
    }
}
