using System.Diagnostics;
using System.IO;
using Utils;

namespace AlnoMex.Utils
{
    /// <summary>
    /// Sets up, starts and stops the vs2 media server in Tools\vs2, which records into the
    /// recording folder.
    /// </summary>
    public class Vs2Helper
    {
        private string Vs2Dir { get { return Config.WorkRoot + "Tools\\vs2\\"; } }
        private string ConfFile { get { return Vs2Dir + "vs2.conf"; } }
        private string PidFile { get { return Vs2Dir + "vs2.pid"; } }

        public int Vs2Port { get { return Properties.Settings.Default.Vs2ServerPort; } }

        public void StopVs2()
        {
            if (!File.Exists(PidFile)) return;
            try
            {
                Process.GetProcessById(int.Parse(File.ReadAllText(PidFile))).Kill();
            }
            catch (System.ArgumentException)
            {
                // already ended
            }
            catch (System.InvalidOperationException)
            {
                // ended between the look-up and Kill
            }
            File.Delete(PidFile);
        }

        /// <summary>
        /// Whether vs2 is set up to start with the session.
        /// </summary>
        public bool Vs2IsStart()
        {
            return File.Exists(ConfFile) && File.ReadAllText(ConfFile).Contains("autostart=true");
        }

        public void SetVs2Conf()
        {
            File.WriteAllText(ConfFile, "port=" + Vs2Port + "\nrecordDir=" + Controls.FileControl.GetRecordingDir() + "\nautostart=true\n");
        }

        public void StartVs2()
        {
            Process vs2 = Process.Start(Vs2Dir + "vs2.exe", "\"" + ConfFile + "\"");
            File.WriteAllText(PidFile, vs2.Id.ToString());
        }
    }
}
