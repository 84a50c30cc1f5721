using System.Diagnostics;

namespace AlnoMex.Utils
{
    public static class WindowsFunction
    {
        /// <summary>
        /// Adds a firewall exception for incoming TCP on port.
        /// </summary>
        public static void SetWinFirewall(int port)
        {
            Process.Start("netsh", "advfirewall firewall add rule name=\"AlnoMex vs2\" dir=in action=allow protocol=TCP localport=" + port).WaitForExit();
        }
    }
}
