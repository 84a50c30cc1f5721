// Stand-in for the Flash Player ActiveX control (AxShockwaveFlashObjects), a renderer that
// can't be had here. It plays no movie: LoadMovie only records the movie's name,
// CallFunction prints each request on stdout, and RaiseFlashCall lets a test or a harness play
// the movie's part. Lines typed on stdin as "<control name> <invoke ...>" are raised the same way.
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class _IShockwaveFlashEvents_FlashCallEvent
    {
        public string request;

        public _IShockwaveFlashEvents_FlashCallEvent(string request)
        {
            this.request = request;
        }
    }

    public delegate void _IShockwaveFlashEvents_FlashCallEventHandler(object sender, _IShockwaveFlashEvents_FlashCallEvent e);

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        static readonly System.Collections.Generic.List<AxShockwaveFlash> instances = new System.Collections.Generic.List<AxShockwaveFlash>();
        static Thread stdinReader;
        string returnValue;

        public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;

        public AxHost.State OcxState { get; set; }

        public string Movie { get; set; }

        public AxShockwaveFlash()
        {
            lock (instances)
            {
                instances.Add(this);
                if (stdinReader == null)
                {
                    stdinReader = new Thread(ReadStdin) { IsBackground = true };
                    stdinReader.Start();
                }
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        public void LoadMovie(int layer, string url)
        {
            Movie = url;
            Console.WriteLine("[flash " + Name + "] LoadMovie " + url);
        }

        public string GetVariable(string name)
        {
            return name == "$version" ? "LNX 10,2,159,1" : "";
        }

        public string CallFunction(string request)
        {
            Console.WriteLine("[flash " + Name + "] CallFunction " + request);
            return "";
        }

        public void SetReturnValue(string value)
        {
            returnValue = value;
            Console.WriteLine("[flash " + Name + "] ReturnValue " + value);
        }

        /// <summary>Raises FlashCall as the movie would, on the control's thread, and gives back
        /// what the handler set with SetReturnValue (null when it set nothing).</summary>
        public string RaiseFlashCall(string request)
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string, string>(RaiseFlashCall), request);
            }
            returnValue = null;
            FlashCall?.Invoke(this, new _IShockwaveFlashEvents_FlashCallEvent(request));
            return returnValue;
        }

        static void ReadStdin()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                int space = line.IndexOf(' ');
                if (space < 0) continue;
                AxShockwaveFlash target;
                lock (instances)
                {
                    target = instances.Find(f => f.Name == line.Substring(0, space) && f.IsHandleCreated && !f.IsDisposed);
                }
                if (target == null) continue;
                string request = line.Substring(space + 1);
                target.BeginInvoke(new Func<string, string>(target.RaiseFlashCall), request);
            }
        }
    }
}
