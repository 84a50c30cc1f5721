/*
 * Holds global paths and file-type settings as static members. Init derives each file path from
 * the install folder. The type lists and limits come partly from fixed fields and partly from the
 * application's Settings.Default, which is read on every access. The lists are "|"-separated
 * extensions that Function.InString matches item by item. It also declares two user32 calls,
 * ReleaseCapture and SendMessage.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using AlnoMex.Properties;

namespace Utils
{
    /// <summary>
    /// Paths under the install folder and the document types and limits of the conversion chain.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// The install folder, ending with a separator. Set before Init so the start-up path check
        /// can read it.
        /// </summary>
        public static string WorkRoot = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// These paths stay null until Init runs; only WorkRoot has a value before it.
        /// </summary>
        public static string configXml;
        public static string user;
        public static string configdll;
        public static string castSavePath;
        public static string alnomexTopSwf;
        public static string mNullSwf;
        public static string mRecordingSwf;
        public static string mPlaySwf;

        public static string Images = ".jpg|.jpeg|.png|.gif";
        public static string Pdf = ".pdf";
        public static string VideoNotConvert = ".flv";
        /// <summary>
        /// Unlike the other timeouts, which are read from Settings on each access, this one is a
        /// fixed field that can be changed at run time.
        /// </summary>
        public static int TimeOutForSwf = 180;

        /// <summary>
        /// Video always adds .flv to the configured list; a setting of ".avi|.mp4" gives
        /// ".avi|.mp4|.flv".
        /// </summary>
        public static string Video { get { return Settings.Default.Video + "|" + VideoNotConvert; } }
        public static string Word { get { return Settings.Default.Word; } }
        public static string PowerPoint { get { return Settings.Default.PowerPoint; } }
        public static string Visio { get { return Settings.Default.Visio; } }
        public static string Excel { get { return Settings.Default.Excel; } }
        public static int TimeOutForOffice { get { return Settings.Default.TimeOutForOffice; } }
        public static int TimeOutForVideo { get { return Settings.Default.TimeOutForVideo; } }
        public static int VideoDelayed { get { return Settings.Default.VideoDelayed; } }
        public static string VideoScale { get { return Settings.Default.VideoScale; } }
        public static string VideoVbitrate { get { return Settings.Default.VideoVbitrate; } }
        public static string VideoFps { get { return Settings.Default.VideoFps; } }

        public static void Init(string baseDir)
        {
            // Adding a separator lets the following lines join names directly: "C:\App" becomes
            // "C:\App\", which gives "C:\App\config.xml".
            WorkRoot = baseDir.EndsWith("\\") || baseDir.EndsWith("/") ? baseDir : baseDir + Path.DirectorySeparatorChar;
            configXml = WorkRoot + "config.xml";
            user = WorkRoot + "user.xml";
            configdll = WorkRoot + "config.dll";
            // The Tools paths are joined with backslashes whatever separator WorkRoot ends with.
            alnomexTopSwf = WorkRoot + "Tools\\AlnoMexTop.swf";
            mNullSwf = WorkRoot + "Tools\\Null.swf";
            mRecordingSwf = WorkRoot + "Tools\\Recording.swf";
            mPlaySwf = WorkRoot + "Tools\\Player.swf";
        }

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
    }
}
