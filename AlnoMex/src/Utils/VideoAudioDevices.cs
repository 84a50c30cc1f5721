using System.Diagnostics;
using Utils;

namespace AlnoMex.Utils
{
    public static class VideoAudioDevices
    {
        /// <summary>
        /// Registers the screen-capture filter shipped in Tools\UScreenCapture.
        /// </summary>
        public static void InstallUScreenCapture()
        {
            Process.Start("regsvr32", "/s \"" + Config.WorkRoot + "Tools\\UScreenCapture\\UScreenCapture.ax\"").WaitForExit();
        }
    }
}
