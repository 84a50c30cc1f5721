/*
 * Registers a system-wide Alt+0 hot key for a window through user32's RegisterHotKey.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlnoMex.Utils
{
    public static class HotKey
    {
        private const uint MOD_ALT = 0x0001;

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        /// <summary>
        /// Registers Alt+0 as id 104: WM_HOTKEY then reaches Main.hotKeyHandler(104).
        /// </summary>
        public static void RegisterHotKey(IntPtr handle)
        {
            // Keys.D0 is the virtual-key code of the top-row 0 key, so the keypad 0 key does not
            // trigger it.
            RegisterHotKey(handle, 104, MOD_ALT, (uint)Keys.D0);
        }
    }
}
