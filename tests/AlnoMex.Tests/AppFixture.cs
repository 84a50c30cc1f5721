/*
 * Starts the portal script on a free loopback port with copies of its account and update lists,
 * points http_proxy at it, and puts the stub commands ahead of PATH. It then captures console
 * output in a synchronized writer and runs a message loop on a background STA thread. A control
 * created on that thread is the marshal: Ui, Post and NewMain run their work on the UI thread
 * through it. Tests take a Mark of the captured output and poll what follows it, and they poll for
 * open forms and message boxes the same way, every 100 ms.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using Xunit;

namespace AlnoMex.Tests
{
    /// <summary>
    /// Runs the program's forms on one UI thread, as Program does, with the stand-ins of stubs/
    /// (portal through http_proxy, netsh and the browser on PATH), and records what the Flash
    /// stand-in prints.
    /// </summary>
    public class AppFixture : IDisposable
    {
        /// <summary>
        /// Static, so the repository root is found once per test process by walking up from the
        /// test binaries until a folder holds stubs.
        /// </summary>
        public static readonly string Repo = FindRepo();
        /// <summary>
        /// The GUID makes the folder unique to each fixture, so the portal's files from another run
        /// are never read.
        /// </summary>
        public readonly string PortalDir = Path.Combine(Path.GetTempPath(), "alnomex-portal-" + Guid.NewGuid().ToString("N"));
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter synchronizedOutput;
        /// <summary>
        /// Taken at field initialisation, before the constructor's Console.SetOut, so Dispose can
        /// put the real console back.
        /// </summary>
        private readonly TextWriter original = Console.Out;
        private readonly Process portal;
        /// <summary>
        /// Created on the UI thread, so Invoke and BeginInvoke through it run there; it is set
        /// before ready is signalled.
        /// </summary>
        private Control marshal;

        public AppFixture()
        {
            Directory.CreateDirectory(PortalDir);
            File.Copy(Path.Combine(Repo, "stubs/portal/accounts.txt"), Path.Combine(PortalDir, "accounts.txt"));
            File.Copy(Path.Combine(Repo, "stubs/portal/UpdateList.xml"), Path.Combine(PortalDir, "UpdateList.xml"));
            int port = FreePort();
            // The script gets the port and then three paths: the two copied lists and tokens.json,
            // which is not created here.
            portal = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}/accounts.txt\" \"{2}/UpdateList.xml\" \"{2}/tokens.json\"",
                Path.Combine(Repo, "stubs/portal/portal.py"), port, PortalDir)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // The portal's lines go through Console.WriteLine; once SetOut has run they land in
            // the captured output, where WaitFor can find requests such as proact/LogOut.
            portal.OutputDataReceived += (s, e) => Console.WriteLine(e.Data);
            portal.ErrorDataReceived += (s, e) => Console.WriteLine(e.Data);
            portal.BeginOutputReadLine();
            portal.BeginErrorReadLine();
            // Waits at most 50 × 100 ms = 5 s for the portal to accept connections, then carries
            // on either way.
            for (int i = 0; i < 50 && !Listening(port); i++) Thread.Sleep(100);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            // Prepended with a ':' separator, so the stub commands are found before any real ones
            // of the same name.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs/commands") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // Synchronized because the portal's handlers on pool threads, the UI thread and the
            // test thread all write to it.
            synchronizedOutput = TextWriter.Synchronized(output);
            Console.SetOut(synchronizedOutput);
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false; // as Program does
                marshal = new Control();
                // Creates the control on this thread, so calls through marshal are queued to this
                // thread's message loop.
                marshal.CreateControl();
                ready.Set();
                // A message loop with no main form; IsBackground below keeps it from holding the
                // process open when the tests end.
                Application.Run();
            });
            ui.IsBackground = true;
            // STA is required for Windows Forms and for the ActiveX Flash control.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // The constructor returns only after marshal exists, so Ui and Post can be used at
            // once.
            ready.WaitOne();
        }

        private static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // portal can bind that port.
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static bool Listening(int port)
        {
            try
            {
                // A connection succeeds only while something listens; a refused connect raises
                // SocketException and gives false.
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Invoke blocks the test thread until f has run on the UI thread and passes on any
        /// exception f throws.
        /// </summary>
        public T Ui<T>(Func<T> f) { return (T)marshal.Invoke(f); }

        public void Ui(Action a) { marshal.Invoke(a); }

        /// <summary>Runs on the UI thread without waiting, for actions that end in a modal message.</summary>
        public void Post(Action a) { marshal.BeginInvoke(a); }

        /// <summary>A new Main, shown (so loaded) on the UI thread, once the forms of earlier tests are closed.</summary>
        public Main NewMain(params string[] args)
        {
            // Iterates over a copied list, because closing a form removes it from
            // Application.OpenForms.
            Ui(() => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); });
            // BeginInvoke rather than Invoke, so a modal message shown while Main loads cannot
            // block the test thread for good.
            IAsyncResult shown = marshal.BeginInvoke(new Func<Main>(() => { var main = new Main(args); main.Show(); return main; }));
            if (!shown.AsyncWaitHandle.WaitOne(60000))
            {
                // Answers the stuck message with OK, searching for 1 s, and fails with its text;
                // if no box is found, AnswerMessageBox throws instead.
                throw new Xunit.Sdk.XunitException("start stopped at a message: " + AnswerMessageBox(DialogResult.OK, 1));
            }
            return (Main)marshal.EndInvoke(shown);
        }

        public static T Field<T>(object target, string name)
        {
            // Looks up an instance field, public or not, on the target's runtime type; a name that
            // is not found gives a null FieldInfo and a NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Plays a movie's part: raises FlashCall with an ExternalInterface request.</summary>
        public string Flash(Main main, string movie, string method, params string[] args)
        {
            var flash = Field<AxShockwaveFlash>(main, movie);
            // Raised directly on the test thread, not through Ui; the movie's reply string is
            // returned.
            return flash.RaiseFlashCall(Controls.FileControl.BuildXml(method, args));
        }

        /// <summary>Raises a movie's call without waiting for it, for calls that open a modal form.</summary>
        public void FlashAsync(Main main, string movie, string method, params string[] args)
        {
            var flash = Field<AxShockwaveFlash>(main, movie);
            // The control's BeginInvoke queues the call on its UI thread and returns at once; the
            // reply is dropped.
            flash.BeginInvoke(new Func<string, string>(flash.RaiseFlashCall), Controls.FileControl.BuildXml(method, args));
        }

        public T OpenForm<T>() where T : Form
        {
            T form = null;
            // First visible form of type T, polled through Ui; after 20 s WaitUntil's assert
            // fails.
            WaitUntil(() => (form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null);
            return form;
        }

        /// <summary>Sets a control's text on its form, found by name.</summary>
        public void Type(Form form, string control, string text)
        {
            // Find searches child controls recursively; a name that is not found makes [0] throw.
            Ui(() => form.Controls.Find(control, true)[0].Text = text);
        }

        public void Click(Form form, string button)
        {
            // Queued without waiting, so a click that opens a modal box can be answered with
            // AnswerMessageBox.
            form.BeginInvoke(new Action(() => ((Button)form.Controls.Find(button, true)[0]).PerformClick()));
        }

        /// <summary>Where the output now ends; What/WaitFor look at what comes after it.</summary>
        public int Mark() { return Output().Length; }

        /// <summary>
        /// Marks stay valid because the captured output only grows.
        /// </summary>
        public string Since(int mark) { return Output().Substring(mark); }

        // The synchronized writer's methods lock the writer itself.
        private string Output() { lock (synchronizedOutput) return output.ToString(); }

        public string WaitFor(int mark, string text, int seconds = 20)
        {
            // seconds × 10 polls of 100 ms, so the default waits 20 s; the whole text since mark
            // is returned, not just the match.
            for (int i = 0; i < seconds * 10; i++)
            {
                string since = Since(mark);
                if (since.Contains(text)) return since;
                Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException("not printed: " + text + "\n" + Since(mark));
        }

        public static void WaitUntil(Func<bool> condition, int seconds = 20)
        {
            // The condition is checked once more after the loop, so one that turns true on the
            // last wait still passes.
            for (int i = 0; i < seconds * 10 && !condition(); i++) Thread.Sleep(100);
            Assert.True(condition());
        }

        /// <summary>Waits for a message box, answers it and gives back its text.</summary>
        public string AnswerMessageBox(DialogResult answer = DialogResult.OK, int seconds = 20)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                // Matched by type name and read through the private field msgbox_text by
                // reflection, on the test thread.
                Form box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible));
                if (box != null)
                {
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    // Setting DialogResult on a modal form closes it and makes that value its
                    // result.
                    box.Invoke(new Action(() => box.DialogResult = answer));
                    return text;
                }
                Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException("no message box");
        }

        public void Dispose()
        {
            // The VS2 helper is stopped before the console is restored and the portal killed.
            new AlnoMex.Utils.Vs2Helper().StopVs2();
            Console.SetOut(original);
            portal.Kill();
        }
    }

    /// <summary>
    /// Test classes marked [Collection("app")] share this one AppFixture, and xUnit does not run
    /// them in parallel with each other.
    /// </summary>
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
