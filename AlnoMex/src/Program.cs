using System;
using System.Windows.Forms;

namespace AlnoMex
{
    static class Program
    {
        /// <summary>
        /// The program's entry point: the arguments go to Main (for example "file.imk open").
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Mono's HttpWebRequest resumes its socket reads and writes on the caller's
            // SynchronizationContext; on the UI thread, which waits for the response, they would
            // never run. Without one they run on the thread pool.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.Run(new global::AlnoMex.Main(args));
        }
    }
}
