/*
 * Drives the settings dialog and the screen-recording bar through the shared AppFixture and checks
 * what they leave behind. Each test creates a fresh Main and takes a mark in the fixture's message
 * log. It then triggers control methods by name through app.Flash and inspects the config XML, the
 * copied files and the messages logged since the mark. The Save helper opens Settings through the
 * toolbar call, lets the test edit controls on the UI thread, clicks Save and waits until the form
 * is hidden.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AlnoMex.UI;
using Controls;
using Utils;
using Xunit;

namespace AlnoMex.Tests
{
    [Collection("app")]
    public class SettingsTests
    {
        private readonly AppFixture app;
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own temporary
        /// directory.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public SettingsTests(AppFixture app)
        {
            this.app = app;
            Directory.CreateDirectory(dir);
        }

        private void Save(Main main, Action<Settings> change)
        {
            app.Flash(main, "flTop", "btnSystemOnClick");
            Settings form = app.OpenForm<Settings>();
            app.Ui(() => change(form));
            app.Click(form, "btnSave");
            // The config reads that follow would race the save if the test did not first wait for
            // the form to hide.
            AppFixture.WaitUntil(() => !app.Ui(() => form.Visible));
        }

        [Fact]
        public void SettingsAreSavedAndSentToTheMakerOnlyWhileItIsLoaded()
        {
            Main main = app.NewMain();
            app.Flash(main, "flashMain", "GetCameraAudio", "c=Cam A,Cam B&m=Mic A&s=true");
            string image = Path.Combine(dir, "me.jpg");
            // An 8x8 JPEG is enough, because the test only compares the copied bytes with this
            // file.
            using (var bitmap = new Bitmap(8, 8)) bitmap.Save(image, ImageFormat.Jpeg);
            int mark = app.Mark();
            Save(main, form =>
            {
                var camera = (ComboBox)form.Controls.Find("cboCamera", true)[0];
                Assert.Equal(new object[] { "Cam A", "Cam B" }, camera.Items.Cast<object>().ToArray());
                ((ComboBox)form.Controls.Find("cboSize", true)[0]).SelectedIndex = 2;
                form.Controls.Find("cboFps", true)[0].Text = "5";
                camera.SelectedIndex = 1;
                form.Controls.Find("txtSavePath", true)[0].Text = dir;
                form.Controls.Find("txtImage", true)[0].Text = image;
            });
            var config = new XmlDocument();
            config.Load(Config.configXml);
            // GetCameraAudio supplied only one microphone, so Mic A is saved without the test
            // selecting it.
            Assert.Equal(new[] { "3", "5", "Cam B", "Mic A", dir },
                new[] { "videoWH", "screenFps", "VideoName", "MicName", "imkSavePath" }.Select(n => config.SelectSingleNode("/config/" + n).InnerText).ToArray());
            Assert.Equal(dir, Config.castSavePath);
            Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(Config.WorkRoot + "Tools/App/head.jpg"));
            // While the maker is not loaded, saving must not send SetSetting.
            Assert.DoesNotContain("SetSetting", app.Since(mark));

            app.Ui(() => main.LoadMakerSwf());
            // Once LoadMakerSwf has run, even an unchanged save must send SetSetting carrying the
            // values stored in the first round.
            Save(main, form => { });
            app.WaitFor(mark, FileControl.BuildXml("SetSetting", new[] { Main.configvo.videoQuality, "720", "540", "5", "Cam B", "Mic A" }));

            app.Flash(main, "flashMain", "recordStatus", "0");
            // FlashAsync is used because the modal message box would block a synchronous call
            // until it is answered.
            app.FlashAsync(main, "flTop", "btnSystemOnClick");
            Assert.Equal("请先结束录制课件", app.AnswerMessageBox());
        }

        [Fact]
        public void ScreenRecordingHidesTheWindowUntilTheBarIsStopped()
        {
            Main main = app.NewMain();
            int mark = app.Mark();
            app.Flash(main, "flashMain", "StrartScreen");
            EndScreenForm bar = app.OpenForm<EndScreenForm>();
            Assert.False(app.Ui(() => main.Visible));
            Assert.Equal(0, app.Ui(() => bar.Location.Y));
            // The bar starts at Y 0 and must slide up to Y -45 within a limit of 10.
            AppFixture.WaitUntil(() => app.Ui(() => bar.Location.Y) == -45, 10);
            // OnMouseEnter is protected, so reflection raises the hover that should bring the bar
            // back to Y 0.
            app.Ui(() => typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty }));
            Assert.Equal(0, app.Ui(() => bar.Location.Y));
            app.Click(bar, "btnStop");
            app.WaitFor(mark, FileControl.BuildXml("StopScreen", new string[0]));
            // Stop must send StopScreen with no arguments, after which Main is shown again and the
            // bar is hidden.
            AppFixture.WaitUntil(() => app.Ui(() => main.Visible && !bar.Visible));
        }
    }
}
