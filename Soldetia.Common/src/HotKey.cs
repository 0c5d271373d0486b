/*
 * Declares the user32 RegisterHotKey and UnregisterHotKey entry points for platform invoke;
 * SetLastError lets Marshal.GetLastWin32Error report why a call returned false.
 */
namespace Soldetia.Common
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class HotKey
    {
        [DllImport("user32.dll", SetLastError=true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
        [DllImport("user32.dll", SetLastError=true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// Each modifier is a single bit, so modifiers combine with OR; for example, Control |
        /// Shift is 6.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            Alt = 1,
            Control = 2,
            None = 0,
            Shift = 4,
            Windows = 8
        }
    }
}
