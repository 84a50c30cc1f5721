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
            Application.Run(new global::AlnoMex.Main(args));
        }
    }
}
